/*
 * Each test boots the host afresh and checks what a first start leaves: the cover page shown, the
 * prefs file written, and an SDK callback that reports the level.
 */
using System.IO;
using UnityEngine;
using Xunit;
using Zombie3D;

public class BootTests
{
    [Fact]
    public void FirstStartOpensTheCoverAndWritesTheSave()
    {
        GameHost.Boot();

        Assert.NotNull(GameHost.Page<UICover>(UIPage.UICover));
        Assert.True(File.Exists(Path.Combine(GameHost.PrefsDir, "playerprefs.json")));
    }

    [Fact]
    public void SdkIsHandedTheCallbackThatAnswersTheLevel()
    {
        GameHost.Boot();
        SDKCallback callback = GMGSDK.GMGSDK.Callback;
        Assert.IsType<SDKCallbackImpl>(callback);
        // -9999 is the answer expected before any level has run.
        Assert.Equal(-9999, callback.GetGameLevel(true));

        GameApp.GetInstance().GetGameState().UnlockLevel(3);
        DynamicData.Instance.teachFinished = true;
        DynamicData.Instance.SelectLevel = 2;
        Application.LoadLevel("Zombie3D_1_2");
        // Two frames let the loaded level scene start before the callback is asked again.
        GameHost.Frames(2);
        Assert.Equal(3, callback.GetGameLevel(true));
        Assert.Equal(2, callback.GetGameLevel(false));
    }
}
