/*
 * Shows or hides a red dot. It hands DailyTaskMgr a callback in Awake, sets the first state from
 * GetHasReadyBox, and clears the callback on destroy.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class DayMissionPointLogic : MonoBehaviour
{
	public GameObject redPoint;

	private void Awake()
	{
		DailyTaskMgr.Instance.RefreshDayMissionBtn = new BoolParamDelagate(RefreshRedPoint);
		RefreshRedPoint(DailyTaskMgr.Instance.GetHasReadyBox());
	}

	private void RefreshRedPoint(bool show)
	{
		redPoint.SetActive(show);
	}

	public void OnDestroy()
	{
		if (DailyTaskMgr.Instance)
			DailyTaskMgr.Instance.RefreshDayMissionBtn = null;
	}
}
