/*
 * Works like the book grid but for WordGroup rows: the InfGrid reads the count, each cell's
 * MissionItem is bound to the row at its position, and its clicks reach onMissionClick if one is
 * set.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionAdapter : InfDataAdapter {
    public delegate void OnMissionClick(GameObject gameObject, WordGroup wordGrp);
    List<WordGroup> missionItems;
    public OnMissionClick onMissionClick;

    public MissionAdapter(List<WordGroup> missionItems) {
        this.missionItems = missionItems;
    }
    public override int getCount() {
        return missionItems.Count;
    }

    public override void getView(GameObject gameObject, int position) {
        MissionItem missionItem = gameObject.GetComponent<MissionItem>();
        missionItem.setData(missionItems[position]);
        // Replacing the delegate keeps one handler per recycled cell.
        missionItem.onMissionClick = new MissionItem.OnMissionClickEvent(OnItemClick);
    }

    void OnItemClick(GameObject gameObject, WordGroup wordGrp) {
        if (onMissionClick != null) {
            onMissionClick(gameObject, wordGrp);
        }
    }
}
