/*
 * Stores a finished round: stars and high score only rise, a change triggers a score upload, and
 * the next row is unlocked.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class UserDao
{
	public UserDao ()
	{
	}

	public static void completeMission (int groupId, int star, int score)
	{
		WordGroup group = DBUtil.Instance.getDb ().Find<WordGroup>(v => v.groupid.Equals(groupId));
		bool isUpdate = false;

		if (group.star < star) {
			group.star = star;
			isUpdate = true;
		}
		if (group.highscore < score) {
			group.highscore = score;
			isUpdate = true;
		}

		if (isUpdate) {
			DBUtil.Instance.getDb ().Update (group);
			sendNewScore();
		}

		try {
			// Finds the next row by primary key, not groupid; a star of -1 becomes 0, and any
			// exception is ignored.
			WordGroup nextGroup = DBUtil.Instance.getDb ().Find<WordGroup>(group.id + 1);
			if(nextGroup != null && nextGroup.star == -1){
				nextGroup.star = 0;
				DBUtil.Instance.getDb().Update(nextGroup);
			}
		} catch {
		}
	}

	/// <summary>
	/// Returns without a stored openid; otherwise it sums every positive highscore and sends that
	/// total.
	/// </summary>
	private static void sendNewScore(){
		string openid = UnityEngine.PlayerPrefs.GetString("openid", "no");
		if (openid.Equals ("no")) {
		
			return;
		}

		List<WordGroup> groups= DBUtil.Instance.getDb ().Query<WordGroup>("select * from word_dm where highscore>0");

		int scoreAmount = 0;
		foreach (WordGroup g in groups) {
			scoreAmount+=g.highscore;
		}

		HttpUtil.Instance.setUser (openid, scoreAmount, null);
	}

}
