/*
 * Starts analytics with a key and channel when the scene starts and enables debug logging. It
 * draws two buttons that report a level's start and finish.
 */
using UnityEngine;
using Umeng;

public class Example : MonoBehaviour
{
	void Start ()
	{
		//使用带参数的方法，那么key和渠道号需要在调用时填写
		Analytics.StartWithAppKeyAndChannelId("app key","App Store");
		// debug 调试消息
		Analytics.SetLogEnabled (true);
	}

    void OnGUI()
    {
        if (GUI.Button(new Rect(150, 100, 500, 100), "StartLevel"))
        {
            GA.StartLevel("your level name");
        }
        if (GUI.Button(new Rect(150, 300, 500, 100), "FinishLevel"))
        {
            GA.FinishLevel("your level name");
        }

    }

}
