/*
 * Holds one user record read from the rank list JSON.
 */
using UnityEngine;

public class User {


    public int uid{ get; set;}

    public string uphone{ get; set;}

    public string nickname{ get; set;}

    public string source{ get; set;}

    public string openid{ get; set;}

    public string token{ get; set;}

    public string headavatar{ get; set;}
    public int sex{get;set;}

    public string nextname{get;set;}

    public int sumscore{get;set;}

    public string address{get;set;}

    public string mail{get;set;}

    public int logintimes{get;set;}

	/// <summary>
	/// Set by pageRank to the 1-based position in the fetched list.
	/// </summary>
	public int rankNum;
}
