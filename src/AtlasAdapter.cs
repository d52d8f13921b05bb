/*
 * Feeds a list of BookItem into an InfGrid: the grid asks for the count and for each cell to bind,
 * and clicks on a cell's BookIcon are forwarded to onBookClick.
 */
using UnityEngine;
using System.Collections.Generic;

public class AtlasAdapter : InfDataAdapter {
    public delegate void OnBookClick(GameObject gameObject,BookItem bookItem);
    List<BookItem> bookItems;
    public OnBookClick onBookClick;

    public AtlasAdapter(List<BookItem> bookItems) {
        this.bookItems = bookItems;
    }
    public override int getCount() {
        return bookItems.Count;
    }

    public override void getView(GameObject gameObject,int position) {
        BookIcon bookIcon = gameObject.GetComponent<BookIcon>();
        bookIcon.setData(bookItems[position]);
        // Assigned rather than added, so a reused cell keeps exactly one handler.
        bookIcon.onBookClick = new BookIcon.OnBookClick(OnItemClick);
    }

    void OnItemClick(GameObject gameObject,BookItem bookItem) {
        if(onBookClick != null) {
            onBookClick(gameObject,bookItem);
        }
    }
}
