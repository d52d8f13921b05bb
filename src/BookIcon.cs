/*
 * Shows a book slot as its picture sprite when the item is shown, or as the placeholder sprite
 * otherwise. Clicks pass the item stored by setData to whichever handler is subscribed.
 */
using UnityEngine;

public class BookIcon : MonoBehaviour {
	public UISprite atlasPic;
	public UISprite atlasNo;

	private BookItem bookItem;

	public delegate void OnBookClick(GameObject gobj, BookItem bookItem);
	public OnBookClick onBookClick;

	void Start () {
	
	}

	void Update () {
	
	}

	public void setData(BookItem bookItem) {
		this.bookItem = bookItem;
		if(bookItem.isShow) {
			atlasNo.gameObject.SetActive(false);
			atlasPic.gameObject.SetActive(true);
			atlasPic.spriteName = bookItem.img;
		} else {
			atlasNo.gameObject.SetActive(true);
			atlasPic.gameObject.SetActive(false);
		}
	}

	public void onClick() {
		if(onBookClick != null) {
			onBookClick(gameObject, bookItem);
		}
	}
}
