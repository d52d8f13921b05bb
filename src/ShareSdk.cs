/*
 * Routes sharing and third-party login to the Android helper through one shared instance. Login
 * takes two steps: thirdLogin stores the callback and starts the native login, then onThirdLogin
 * saves openid and name to PlayerPrefs and hands everything to the HTTP login with that callback.
 */
using UnityEngine;
using BestHTTP;

public class ShareSdk {
	public static readonly ShareSdk Instance = new ShareSdk();

	private OnRequestFinishedDelegate thirdCallBack;
	/**
	 * 打开分享面板
	 */
	public void openShare (string title, string url, string text) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
		} else if(Application.platform == RuntimePlatform.Android) {
			AndroidUtil.Instance.openShare(title, url, text);		
		}
	}
		
	/**
	 * 第三方登录
	 */
	public void thirdLogin (string source, OnRequestFinishedDelegate callback) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
		} else if(Application.platform == RuntimePlatform.Android) {
			// A later login call overwrites it.
			thirdCallBack = callback;

			AndroidUtil.Instance.setListener(onThirdLogin);
			AndroidUtil.Instance.thirdLogin(source);		
		}
	}

	public void onThirdLogin (string source, string openid, string token, string name, string head) {
		PlayerPrefs.SetString("openid", openid);
		PlayerPrefs.SetString("username", name);
		PlayerPrefs.Save();

		HttpUtil.Instance.thirdLogin(source, openid, token, name, head, thirdCallBack);
	}
}
