using UnityEngine;

public class CardIcon : MonoBehaviour {
	public UISprite dgImg;
	public UILabel bola;
	void Start () {
	
	}

	void Update () {
	
	}

	/// <summary>
	/// Sets the card image by sprite name in the atlas.
	/// </summary>
	public void goAlter(string sin){
		dgImg.spriteName=sin;
	}
	public void goLabel(string sing) {
		bola.text=sing;
	}
}
