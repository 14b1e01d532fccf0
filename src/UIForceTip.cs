/*
 * Confirmation popup shown before a level starts. Yes closes it and opens the gun-selection page
 * for the equipped gun slot. No fades to black and loads the level through the loading scene.
 */
using Zombie3D;

public class UIForceTip : BaseUI
{
    public override void RefreshPage(params int[] param)
    {
        GameApp.ShowAdAndVideo((int)page,
            (result, adType, code, cdTime) =>
            {
            });
    }

    public void OnYes()
    {
        Singleton<UIMgr>.Instance.HideUI(page);
        // Passes the equipped gun slot and the value 2 to the gun-selection page as its refresh
        // parameters.
        Singleton<UIMgr>.Instance.ShowUI(UIPage.UISelectGun, Singleton<DynamicData>.Instance.playerEquiGunIndex, 2);
    }

    public void OnNo()
    {
        // Input stays off for the whole fade so the player cannot press anything while the scene
        // is changing.
        Singleton<UIMgr>.Instance.SetUIEnable(false);

        FadeAnimationScript.GetInstance().FadeInBlack(delegate
        {
            // Everything below runs only after the fade to black has finished.
            UnityEngine.GameObject.Find("EventSystem").GetComponent<UnityEngine.EventSystems.EventSystem>().enabled = false;
            // The loading scene reads this name, e.g. selected level 3 gives "Zombie3D_1_3".
            Singleton<DynamicData>.Instance.targetScene = "Zombie3D_1_" + Singleton<DynamicData>.Instance.SelectLevel.ToString();
            UnityEngine.Application.LoadLevel("loading");
            Singleton<DynamicData>.Instance.levelStartTime = UnityEngine.Time.time;
            Zombie3D.GameApp.SendStartGameLog();
            Zombie3D.GameApp.SendPageLog(false, UIPage.UILevel.ToString(), UIPage.UILevel.ToString() + "_btnStart", Singleton<DynamicData>.Instance.gameMode.ToString());
        });
    }

    public void OnClosePressed()
    {
        Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
        Singleton<UIMgr>.Instance.HideUI(page);
    }

    public override void OnKeyBackPressed()
    {
    }
}
