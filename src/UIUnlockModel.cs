using UnityEngine.UI;

/// <summary>
/// Tells the player that a mode is unlocked; param[0] is the mode's index (GameMode order).
/// </summary>
public class UIUnlockModel : BaseUI
{
    public Text modeName;
    public string[] modeDisplayNames;

    public override void RefreshPage(params int[] param)
    {
        modeName.text = modeDisplayNames[param[0]];
    }

    public void OnClosePressed()
    {
        Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
        Singleton<UIMgr>.Instance.HideUI(page);
    }

    public override void OnKeyBackPressed()
    {
        OnClosePressed();
    }
}
