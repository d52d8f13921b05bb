/*
 * Shows one mission entry from a word group. Unlocked groups show their id and earned stars, and
 * locked ones show a lock. Clicks pass the stored group to a subscribed handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionItem : MonoBehaviour {
	public UISprite icon_lock;	
	public UILabel txt_num;
	public List<UISprite> stars;

	private WordGroup wg;

	public delegate void OnMissionClickEvent(GameObject gameObject, WordGroup wordGrp);
	public OnMissionClickEvent onMissionClick;

	void Start () {
	
	}

	void Update () {
	
	}

	public void setData(WordGroup wg) {
		this.wg = wg;
		int star = wg.star;
		// A star value below 0 means locked; e.g. star 2 with three sprites shows the first two
		// and hides the third.
		if(star > -1) {
			icon_lock.gameObject.SetActive(false);
			txt_num.gameObject.SetActive(true);
			txt_num.text = wg.groupid + string.Empty;
			for(int i=0;i<stars.Count;i++) {
				if(i < star) {
					stars[i].gameObject.SetActive(true);
				} else {
					stars[i].gameObject.SetActive(false);
				}
			}
		} else {
			txt_num.gameObject.SetActive(false);
			icon_lock.gameObject.SetActive(true);
			for(int i=0;i<stars.Count;i++) {
				stars[i].gameObject.SetActive(false);
			}
		}
	}

	public void onClick() {
		if(onMissionClick != null) {
				onMissionClick(gameObject, wg);
		}
	}
}
