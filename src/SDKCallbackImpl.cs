using System.Collections.Generic;
using Zombie3D;

/// <summary>
/// Each hook logs its argument and does nothing else, except the getters, which return values.
/// </summary>
public class SDKCallbackImpl:SDKCallback
{
	public void OnGotServerData (string data, List<GRewardItem> items)
	{
		UnityEngine.Debug.LogError ("OnGotServerData:" + data);
	}
	
	/// <summary>
	/// 设置UI方式 1:横屏 2:坚屏</summary>
	public void UseUIMode (int modeId)
	{
		UnityEngine.Debug.LogError ("UseUIMode:" + modeId);
	}
	
	/// <summary>
	/// 得到玩家的数据(服务起不存时调用)</summary>
	/// <returns>玩家的数据</returns>
	public string GetUserData ()
	{
        //item1_item2_item3
        // The same fixed string is returned on every call. Entries are separated by commas, and
        // each entry holds three underscore-separated numbers.
        return "100_1_5,101_1_3,102_1_1,103_0_0,104_0_0";
	}
	
	/// <summary>：
	/// calls when server got new msg ,uiMode only can be changed in this callback
	/// 当服务器更新邮件数量时触发，uiMode（ui显示风格）
	/// </summary>
	public void OnMailCountChanged (int count)
	{
		UnityEngine.Debug.LogError ("onMailCountChanged:" + count);
	}
	
	/// <summary>
	/// 设置游戏的关卡 isMax=true 最大关卡 false 正常时前进到的关卡
	/// </summary>
	/// <param name="isMax">是否取最大关卡</param>
	public int GetGameLevel (bool isMax)
	{
		int curGameLevel = 0;
		// Scene index 0 returns -9999 whatever isMax is, so callers can tell the start menu apart
		// from a real level.
		if (UnityEngine.Application.loadedLevel == 0) {
			curGameLevel = -9999; // this value is means this game is in start-menu scene
		} else {
			if (isMax) {
				// With isMax set, the level comes from the game state's maximum. Otherwise it is
				// the level currently selected in DynamicData.
				curGameLevel = GameApp.GetInstance ().GetGameState ().GetMaxLevelID ();
			} else {
				curGameLevel = Singleton<DynamicData>.Instance.SelectLevel; //当前进度
			}
		}
		return curGameLevel;
	}

	
	/// <summary>
	/// 得到游戏内的最大(最后的)分
	/// </summary>
	public int GetMaxScore ()
	{
		// get your max score , not in use now
		return 111;
	}
	
	/// <summary>
	/// 跳转页面
	/// </summary>
	public void JumpPage (string data)
	{
		UnityEngine.Debug.LogError ("JumpPage(有需求的时候才需要实现该接口):" + data);
	}
	
	/// <summary>
	/// 显示通用提示
	/// </summary>
	public void ShowTips (string tip)
	{
		UnityEngine.Debug.LogError ("ShowTips:" + tip);
	}
}
