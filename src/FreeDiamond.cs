/*
 * A rewarded-video button: DoVideo gets only a success callback. On success the player gets 2
 * diamonds and the reward popup, then a save and a page log tagged with the set page.
 */
using Zombie3D;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FreeDiamond : MonoBehaviour
{
	[CNName("位置参数")]
	public VideoID id;

	[CNName("所在界面")]
	public UIPage page;

	public void OnFreeDiamondPressed()
	{
		GameApp.DoVideo((int)id, () => { AdSuccess(); }, null);
	}

	void AdSuccess()
	{
		GameApp.GetInstance().GetGameState().Alert_diamond(2);
		UIMgr.Instance.ShowUIGetReward(0, 2, string.Empty);
		GameApp.GetInstance().Save();
		GameApp.SendPageLog(false, page.ToString(), page.ToString() + "_btnFreeDiamond", string.Empty);
	}
}
