/*
 * Settings dialog that maps a camera swing speed into a 0–1 slider, applies the music and effect
 * toggles live, and on resume writes the slider back as a speed. It snapshots the sound flags on
 * open so quitting can restore them, and saves the game when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;

public class UISetting : BaseUI
{
	public Slider slider1;
	public Slider slider2;
	
	public Text text1;
	public Text text2;
	
	public Toggle music;
	public Toggle effect;
	
	[CNName("控制参数-最小")]
	public float minCtrlValue = 0;
	[CNName("控制参数-最大")]
	public float maxCtrlValue;
	
	protected GameState gameState;
	protected GameScene gameScene;
	protected BaseCameraScript gameCamera;
	
	public override void RefreshPage(params int[] param)
	{	
		float speed = GameApp.GetInstance().GetGameState().cameraSwingSpeed;
		
		// Normalises the speed into the slider range. For example, min 0, max 4 and speed 2 give
		// 0.5, shown as "50%".
		slider1.value = (speed - minCtrlValue) / (maxCtrlValue - minCtrlValue);
		text1.text = ((int)(slider1.value * 100)).ToString() + "%";

		music.isOn = Singleton<SoundManager>.Instance.MusicOn;
		effect.isOn = Singleton<SoundManager>.Instance.EffectOn;
		// Snapshot restored by OnQuitChanged.
		musicCurrent = Singleton<SoundManager>.Instance.MusicOn;
		effectCurrent = Singleton<SoundManager>.Instance.EffectOn;
		GameApp.ShowAdAndVideo((int)page, delegate(bool result, PushType adType, AdPlayResultCode code, int cdTime) { });
	}
	
	public void OnDestroy()
	{
		base.OnDestroy();
		
		// Saves only while a GameApp instance exists.
		if(GameApp.GetInstance() != null)
			GameApp.GetInstance().Save();
	}
	
	public void OnSlider1Changed()
	{
		text1.text = ((int)(slider1.value * 100)).ToString() + "%";
    }
	
	public void OnSlider2Changed()
	{
		text2.text = ((int)(slider2.value * 100)).ToString() + "%";
    }
	
	public void OnMusicChanged()
	{
		Singleton<SoundManager>.Instance.MusicOn = music.isOn;
    }
	
	public void OnEffectChanged()
	{
		Singleton<SoundManager>.Instance.EffectOn = effect.isOn;
    }
	
	public void OnResumePressed()
	{
		Singleton<SoundManager>.Instance.SetMusic();

		// Inverse of the mapping in RefreshPage: a slider value of 0.5 with min 0 and max 4 stores
		// 2.
		GameApp.GetInstance().GetGameState().cameraSwingSpeed = minCtrlValue + (maxCtrlValue - minCtrlValue) * slider1.value;
		Singleton<UIMgr>.Instance.HideUI(page, true);
	}

	private bool musicCurrent;
	private bool effectCurrent;
	public void OnQuitChanged()
	{
		// Undoes toggle changes made while the dialog was open.
		Singleton<SoundManager>.Instance.MusicOn = musicCurrent;
		Singleton<SoundManager>.Instance.EffectOn = effectCurrent;
		Singleton<UIMgr>.Instance.HideUI(page, true);
	}

    public override void OnKeyBackPressed()
    {
        OnResumePressed();
    }
}
