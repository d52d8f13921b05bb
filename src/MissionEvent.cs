using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The mission screen: the word groups of the chosen course; an unlocked one opens its fight.
/// </summary>
public class MissionEvent : MonoBehaviour {
    public InfGrid infGrid;
    MissionAdapter missionAdapter;
    private List<WordGroup> wgs;

    void Start() {
        wgs = new List<WordGroup>();
        // The adapter shares wgs, so the list is filled in place.
        missionAdapter = new MissionAdapter(wgs);
        missionAdapter.onMissionClick = new MissionAdapter.OnMissionClick(onMissionClick);
        infGrid.setAdapter(missionAdapter);
        wgs.AddRange(MissionDao.getMission(getMissionType()));
        infGrid.UpdateAllCellData();
        // Paired with PageEnd in goBack under the same page name.
        Umeng.Analytics.PageBegin("mission");
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            goBack();
        }
    }
    /// <summary>
    /// Course type chosen elsewhere; 1 when none has been saved.
    /// </summary>
    private int getMissionType() {
        return PlayerPrefs.GetInt("mission_type", 1);
    }
    /// <summary>
    /// 返回键监听
    /// </summary>
    public void goBack() {
        Umeng.Analytics.PageEnd("mission");
        GameLoad.Instance.goBack();
    }
    /// <summary>
    /// Locked groups (star -1) do nothing.
    /// </summary>
    private void onMissionClick(GameObject gobj, WordGroup wg) {
        if(wg.star > -1) {
            GameIntent.Instance.groupId = wg.groupid;
            GameIntent.Instance.judgeId = getMissionType();
            GameLoad.Instance.loadLevel("fight");
        }
    }
}
