/*
 * Shows a leaderboard five entries per page. Start records the page view and requests the rank
 * list. The callback parses the JSON reply into the shared users list and sets the page counters,
 * then calls pageChange to update the label and arrows and pageRank to fill the five rank icons.
 * pageNext and pagePre move curpage and repeat those two calls; Escape or goBack ends the page
 * view.
 */
using UnityEngine;

using System.Collections.Generic;
using BestHTTP;
using LitJson;
 

public class RankEvent : MonoBehaviour {

 

    public List<RankIcon> rankIcons;
    private List<User> users;

    private int curpage;
    private int totalpage;


    public UISprite btn_pre;
    public UISprite btn_next;
    public UILabel txt_page;

    // Use this for initialization
    void Start () {
        Umeng.Analytics.PageBegin("rank");

       users = new List<User>();

       HttpUtil.Instance.getRankList(new OnRequestFinishedDelegate(this.onRequestFinished));

    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            goBack();
        }
    }

    public void goBack()
    {
        
        Umeng.Analytics.PageEnd("rank");

        GameLoad.Instance.goBack();
    }

    private void onRequestFinished(HTTPRequest request, HTTPResponse response)
    {
        // A failed request has no response and is taken as an error code, so the list stays empty.
        string info = response == null ? null : response.DataAsText;

        JsonData res = info == null ? null : JsonMapper.ToObject(info);
        // Missing JSON gives -1, and only code 0 is read as success.
        int code = res == null ? -1 : int.Parse(res["code"].ToString());

        if (code == 0)//成功
        {
            JsonData data = res["data"];
            for (int i = 0; i < data.Count; i++)
            {
                JsonData item = data[i];

                // Each array item is reserialized and mapped onto User by property name.
                User user = JsonMapper.ToObject<User>(item.ToJson());
                users.Add(user);
                Debug.Log("x");
            }
        }
        if (users != null)
        {
            // Five entries per page, rounded up: 12 users give 3 pages, while 0 users give 0 pages
            // and page 0.
            totalpage = Mathf.CeilToInt(users.Count / 5.0f);
            if (totalpage > 0)
            {
                curpage = 1;
            }
            else
            {
                curpage = 0;
            }
            pageChange();
            pageRank();
        }


    }

    public void pageNext()
    {
        if (curpage < totalpage)
        {
            curpage++;
            pageChange();
            pageRank();
        }
    }

    public void pagePre()
    {
        if (curpage > 0)
        {
            curpage--;
            pageChange();
            pageRank();
        }
    }

    private void pageRank()
    {
        // Page 2 covers indices 5 to 9; slots past the list get uid -1 placeholders, so five
        // entries are always produced.
        int idx = curpage - 1;

        List<User> rkUsers = new List<User>();
        for (int i = idx * 5; i < curpage * 5; i++)
        {
            if (i >= 0 && i < users.Count)
            {
                users[i].rankNum = i + 1;
                rkUsers.Add(users[i]);
            }
            else
            {
                User user = new User();
                user.uid = -1;
                rkUsers.Add(user);
            }
        }

        setUserToRank(rkUsers);

    }

     
    private void setUserToRank(List<User> rkUsers)
    {
        // Expects five entries and five rankIcons; an entry whose uid is not above 0 clears its
        // icon.
        for (int i = 0; i < 5; i++)
        {
            User user = rkUsers[i];
            if (user.uid > 0)
            {

                rankIcons[i].setUser(user.rankNum,user.nickname, user.sumscore);
            }
            else
            {
                rankIcons[i].setUser(0, string.Empty, 0);
            }
        }
    }

    private void pageChange()
    {
        txt_page.text = curpage + "/" + totalpage;
         

        // Arrows are shown when a page exists on that side, then hidden at the first or last page;
        // one page hides both.
        if (curpage > 1)
        {
            btn_pre.gameObject.SetActive(true);
        }

        if (curpage < totalpage)
        {
            btn_next.gameObject.SetActive(true);

        }
        if (curpage == 1)
        {
            btn_pre.gameObject.SetActive(false);
        }
        if (curpage == totalpage)
        {
            btn_next.gameObject.SetActive(false);
        }
    }

}
