/*
 * Drives the book screen: Start builds an AtlasAdapter over a list filled from MissionDao for the
 * saved mission type, clicking an item whose isShow is set opens pic with its name and image, and
 * Escape ends the analytics page and goes back.
 */
using UnityEngine;
using System.Collections.Generic;

public class BookEvent : MonoBehaviour {
    public InfGrid infGrid;
    AtlasAdapter atlasAdapter;
    private List<BookItem> bis;
     public  GameObject pic;
     public GameObject outbtn;
     public int type;
     public UISprite shouSprite;

    void Start() {
        bis = new List<BookItem>();
        // The adapter shares bis, so the list is filled in place; assigning a new list would leave
        // the grid on the empty one.
        atlasAdapter = new AtlasAdapter(bis);
        atlasAdapter.onBookClick = new AtlasAdapter.OnBookClick(onBookClick);
        infGrid.setAdapter(atlasAdapter);
        // The type comes from PlayerPrefs, defaulting to 1; the grid is refreshed only after the
        // list is filled, since setAdapter ran while it was empty.
        bis.AddRange(MissionDao.getBookItems(getMissionType()));
        infGrid.UpdateAllCellData();
        Umeng.Analytics.PageBegin("label");
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            goBack();
        }
    }
    private int getMissionType() {
        return PlayerPrefs.GetInt("mission_type", 1);
    }
    /// <summary>
    /// 返回键监听
    /// </summary>
    public void goBack() {
        // Closes the analytics page opened in Start under the same name.
        Umeng.Analytics.PageEnd("label");
        GameLoad.Instance.goBack();
    }
    private void onBookClick(GameObject gobj,BookItem bi) {
        if(bi.isShow) {
            pic.SetActive(true);
            pic.GetComponent<CardIcon>().setLabel(bi.cn);
            pic.GetComponent<CardIcon>().setSprite(bi.img);
        }
    }
    public void onOutBtnClick() {
        pic.SetActive(false);
    }

}
