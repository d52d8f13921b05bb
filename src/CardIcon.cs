/*
 * Sets the sprite name and label text of a card's icon for outside callers.
 */
using UnityEngine;

public class CardIcon : MonoBehaviour {
	public UISprite dgImg;
	public UILabel bola;
	void Start () {
	
	}

	void Update () {
	
	}

	public void setSprite(string spriteName){
		dgImg.spriteName=spriteName;
	}
	public void setLabel(string text) {
		bola.text=text;
	}
}
