/*
 * Pause menu that sets the scene to its paused state, maps a camera-swing slider linearly between
 * minCtrlValue and maxCtrlValue, and drives the music and effect toggles. RefreshPage must run
 * before any handler, since it caches the game state, scene and camera that the handlers use.
 * Resume and Quit restore the time scale, and destroying the page saves the game.
 */
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;

public class UIPause : BaseUI
{
    public Slider slider1;
    public Slider slider2;

    public Text text1;
    public Text text2;

    public Toggle music;
    public Toggle effect;

    [CNNameAttribute("控制参数-最小")]
    public float minCtrlValue;
    [CNNameAttribute("控制参数-最大")]
    public float maxCtrlValue;

    protected GameState gameState;
    protected GameScene gameScene;
    protected BaseCameraScript gameCamera;

    public override void RefreshPage(params int[] param)
    {
        gameState = GameApp.GetInstance().GetGameState();
        gameScene = GameApp.GetInstance().GetGameScene();
        gameScene.PlayingState = PlayingState.GamePause;
        gameCamera = gameScene.GetCamera();

        // Maps the current speed into the range 0 to 1: with min 1, max 5 and speed 3, the slider
        // sits at 0.5 and shows 50%.
        slider1.value = (gameCamera.cameraSwingSpeed - minCtrlValue) / (maxCtrlValue - minCtrlValue);
        text1.text = ((int)(slider1.value * 100)).ToString() + "%";
        music.isOn = Singleton<SoundManager>.Instance.MusicOn;
        effect.isOn = Singleton<SoundManager>.Instance.EffectOn;

        
        GameApp.ShowAdAndVideo((int)page, (result, adType, code, cdTime) => {
            

        });
    }

    public void OnDestroy()
    {
        base.OnDestroy();

        if (GameApp.GetInstance() != null)
        {
            GameApp.GetInstance().Save();
        }
    }

    public void OnSlider1Changed()
    {
        text1.text = ((int)(slider1.value * 100)).ToString() + "%";
        // Inverse of the mapping in RefreshPage; the result is also copied into the game state,
        // not only set on the live camera.
        gameCamera.cameraSwingSpeed =  minCtrlValue + (maxCtrlValue - minCtrlValue) * slider1.value;
        GameApp.GetInstance().GetGameState().cameraSwingSpeed = gameCamera.cameraSwingSpeed;
    }

    public void OnSlider2Changed()
    {
        // Only updates the label; no setting reads this slider here.
        text2.text = ((int)(slider2.value * 100)).ToString() + "%";
    }

    public void OnMusicChanged()
    {
        GameApp.GetInstance().GetGameScene().GetCamera().SetMusic(music.isOn);
        Singleton<SoundManager>.Instance.MusicOn = music.isOn;
    }

    public void OnEffectChanged()
    {
        Singleton<SoundManager>.Instance.EffectOn = effect.isOn;
    }

    public void OnResumePressed()
    {
        gameScene.PlayingState = PlayingState.GamePlaying;
        // The time scale is reset and shooting input re-enabled here, because RefreshPage changes
        // neither.
        Time.timeScale = 1;
        gameScene.GetPlayer().InputController.EnableShootingInput = true;
        Singleton<UIMgr>.Instance.HideUI(page, true);
        
    }

    public void OnQuitChanged()
    {

        gameScene.PlayingState = PlayingState.GamePlaying;
        GameApp.GetInstance().GetGameScene().StopAllEnemy();
        // Enemies are stopped and the time scale restored before level data is cleared and the UI
        // disabled. The scene switch waits for the fade to black to finish, then loads the loading
        // scene with Main as its target.
        Time.timeScale = 1;

        Singleton<DynamicData>.Instance.ClearLevelData(true, false);

        Singleton<UIMgr>.Instance.SetUIEnable(false);
        FadeAnimationScript.GetInstance().FadeInBlack(() =>
        {
            Singleton<DynamicData>.Instance.targetScene = "Main";
            Application.LoadLevel("loading");
        });

       
    }

    public override void OnKeyBackPressed()
    {
        OnResumePressed();
    }


}
