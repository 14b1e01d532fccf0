using UnityEngine;
using UnityEngine.UI;

///	<summary>
///	Exit UI	.
///	</summary>
public class UIExit : BaseUI {
	
	public override void OnKeyBackPressed()
	{
		OnNoPressed();
	}
	
	public override void RefreshPage(params int[] param)
	{
	}
	
	/// <summary>
	/// on yes pressed
	/// </summary>
	public void OnYesPressed()
	{
		// Application.Quit has no effect in the editor.
		Application.Quit();
	}
	
	/// <summary>
	/// on no pressed
	/// </summary>
	public void OnNoPressed()
	{
		Singleton<UIMgr>.Instance.HideUI(page, true);
	}
}
