/*
 * Bridges Unity C# code to the current Android activity. A single instance, created by the static
 * initializer, caches the activity through UnityPlayer and registers a Java proxy for login
 * results. It then forwards share and login requests to methods on that activity. Login outcomes
 * come back through the proxy, which invokes the static delegates, so they should be assigned
 * before thirdLogin is called.
 */
using UnityEngine;

public class AndroidUtil
{
    private AndroidJavaClass jc;
    private AndroidJavaObject jo;
 
    #region 构造方法
 
    private AndroidUtil()
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // The cached activity reference serves every later openShare and thirdLogin call.
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        //添加第三方登录的回调
        using (AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The listener is registered only once, while Instance is being built.
                activity.Call("setOnAuthListener", new OnAuthListener());
            }
        }
    }
 
 
    public static readonly AndroidUtil Instance = new AndroidUtil();
 
    #endregion

    #region 事件

    public delegate void OnThirdLogin(string source, string openid, string token, string name, string head);
    public static OnThirdLogin onthirdlogin;

    public delegate void OnThirdLoginError();
    public static OnThirdLoginError onthirdloginerror;

    class OnAuthListener : AndroidJavaProxy
    {
        /// <summary>
        /// AndroidJavaProxy dispatches Java callbacks by method name, so the names and parameters
        /// below must match this Java interface.
        /// </summary>
        public OnAuthListener() :
            base("com.soltevio.atlasword.MainActivity$OnAuthListener")
        {
        }
        void onStart()
        {
        }

        void onCancel()
        {
            if (onthirdloginerror != null)
            {
                onthirdloginerror();
            }
        }
        /// <summary>
        /// The error text is dropped, so cancel and error look the same to subscribers.
        /// </summary>
        void onError(string error)
        {
            if (onthirdloginerror != null)
            {
                onthirdloginerror();
            }
        }
        void onSuccess(string source, string openid, string token, string name, string head)
        {
            if(onthirdlogin!=null)
            {
                onthirdlogin(source, openid, token, name, head);
            }
        }
    }

#endregion

    #region 功能

    /// <summary>
    /// 打开分享
    /// </summary>
    /// <param name="url">分享链接</param>
    /// <param name="title">分享标题</param>
    /// <param name="text">分享正文</param>
    public void openShare(string title,string url,string text)
    {
        jo.Call("openShare", title, url, text);
    }

    /// <summary>
    /// 第三方登录
    /// </summary>
    /// <param name="platform"></param>
    public void thirdLogin(string platform)
    {
        jo.Call("thirdLogin", platform);
    }
    public void setListener(OnThirdLogin callback)
    {
        // This replaces any earlier handler rather than adding to it.
        onthirdlogin = callback;
    }

    #endregion
}
