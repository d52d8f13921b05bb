/*
 * Fills one leaderboard row with rank, name and power labels.
 */
using UnityEngine;

public class RankIcon : MonoBehaviour {

	public UILabel txt_num;
	public UILabel txt_name;
	public UILabel txt_power;

	void Start () {
	
	}

	void Update () {
	
	}

	public void setUser(int num, string name, int power) {
		// Rank 0 clears all three labels instead of showing "NO.0".
		if(num == 0) {
			txt_num.text = string.Empty;
			txt_name.text = string.Empty;
			txt_power.text = string.Empty;
		} else {
			txt_num.text = "NO." + num;
			txt_name.text = name;
			txt_power.text = power + string.Empty;
		}
	}
}
