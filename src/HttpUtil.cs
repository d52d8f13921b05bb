/*
 * Builds the game's server requests as BestHTTP HTTPRequest objects on server plus a path, and
 * sends each at once with the caller's callback, which receives the answer; the instance's server
 * field can be replaced, as the start does with --server, before any request.
 */
using System;
using BestHTTP;

/// <summary>
/// Requests to the game's server; each answers {"code":0,"data":...}. Fields are named as User's
/// properties.
/// </summary>
public class HttpUtil {
    public static readonly HttpUtil Instance = new HttpUtil();

    /// <summary>
    /// The server's address, ending in a slash.
    /// </summary>
    public string server = "http://localhost:8090/";

    public void getRankList(OnRequestFinishedDelegate callback) {
        new HTTPRequest(new Uri(server + "rank"), HTTPMethods.Get, callback).Send();
    }

    public void setUser(string openid, int sumscore, OnRequestFinishedDelegate callback) {
        HTTPRequest request = new HTTPRequest(new Uri(server + "setUser"), HTTPMethods.Post, callback);
        request.AddField("openid", openid);
        // The score goes as decimal text, so 1200 is posted as "1200".
        request.AddField("sumscore", sumscore + string.Empty);
        request.Send();
    }

    /// <summary>
    /// Posts all five values as form fields; callers parse the answer's data.
    /// </summary>
    public void thirdLogin(string source, string openid, string token, string nickname, string headavatar, OnRequestFinishedDelegate callback) {
        HTTPRequest request = new HTTPRequest(new Uri(server + "thirdLogin"), HTTPMethods.Post, callback);
        request.AddField("source", source);
        request.AddField("openid", openid);
        request.AddField("token", token);
        request.AddField("nickname", nickname);
        request.AddField("headavatar", headavatar);
        request.Send();
    }
}
