/*
 * Swaps the fight panel for the result panel and shows either the lose text or the win screen with
 * up to three stars; ExamProvider calls setWin or setLose.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinLose : MonoBehaviour {
	public UIPanel fightPanel;
	public UIPanel winlosePanel;

	public List<UISprite> stars;
	public List<UISprite> starbgs;
	public UISprite winbg;
	public UITexture wintxt;
	public UITexture losetxt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setLose(){
		fightPanel.gameObject.SetActive (false);
		winlosePanel.gameObject.SetActive (true);
		losetxt.gameObject.SetActive (true);
	}

	public void setWin(int star){
		fightPanel.gameObject.SetActive (false);
		winlosePanel.gameObject.SetActive (true);
		for (int i=0; i<3; i++) {
			starbgs[i].gameObject.SetActive(true);
		}
		// Shows the first star entries: ExamProvider passes 1 to 3, so setWin(2) lights stars 0
		// and 1 over all three backgrounds.
		for (int i=0; i<3; i++) {
			if(i < star)
				stars[i].gameObject.SetActive(true);
		}
		wintxt.gameObject.SetActive (true);
		winbg.gameObject.SetActive (true);
	}

	public void openShare(){

		ShareSdk.Instance.openShare("爆浆背单词","http://android.myapp.com/myapp/detail.htm?apkName=com.soltevio.atlasword","玩游戏还能背单词");
	}
}
