using UnityEngine;

public class EnemyIcon : MonoBehaviour {

	public UISprite enemyImg;

	public UILabel examNum;

	public UISprite bar_for;

	

	Vector3  originPosition;
	Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;

	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
		
		// Intensity starts at 0.3 and drops by 0.02 per frame, so a shake lasts about 15 frames.
		if (shake_intensity > 0) {

			transform.position = originPosition + Random.insideUnitSphere * .01f;
			transform.rotation = new Quaternion (
				originRotation.x + Random.Range(-shake_intensity,shake_intensity)*.2f,
				originRotation.y + Random.Range(-shake_intensity,shake_intensity)*.2f,
				originRotation.z + Random.Range(-shake_intensity,shake_intensity)*.2f,
				originRotation.w + Random.Range(-shake_intensity,shake_intensity)*.2f);
			shake_intensity -= shake_decay;
			// The shake ends back in the rest pose.
			if (shake_intensity <= 0) {
				transform.position = originPosition;
				transform.rotation = originRotation;
			}
		}
	}

	/// <summary>
	/// total must not be zero. The bar turns from white to red as pt falls, e.g. 3 of 10 gives (1,
	/// 0.3, 0.3).
	/// </summary>
	public void setProgress(int cur,int total){
		float pt = (float)cur/total;
		this.GetComponent<UIProgressBar> ().value = pt;
		bar_for.color = new Color (1,pt,pt);
	}

	public void Shake ()
	{
		// Stores the rest pose that Update jitters around.
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .3f;
		shake_decay = 0.02f;

	}



}
