using UnityEngine;
using System.Collections;

public class WordSound : MonoBehaviour {

	public AudioSource sound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void play(string url){
		StartCoroutine(PlayUrl(url));
	}
	
	
	/// <summary>
	/// Each call downloads the clip from the URL. If the download fails, nothing plays.
	/// </summary>
	public IEnumerator PlayUrl(string url)
	{

				WWW  www = new WWW(url);
				yield return www;
		
				if (string.IsNullOrEmpty(www.error)) 
				{	
					sound.clip = www.audioClip;
					sound.Play();
				} 
				www.Dispose();
	}
}
