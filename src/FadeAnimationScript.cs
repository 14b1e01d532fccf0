using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen black fader, kept across scenes. FadeInBlack darkens the screen, FadeOutBlack clears
/// it; each calls back when done. After a scene load the screen comes back from black and the UI
/// takes input again.
/// </summary>
public class FadeAnimationScript : MonoBehaviour
{
    public const float DefaultFadeTime = 0.5f;

    public bool enableAlphaAnimation;

    private static FadeAnimationScript instance;

    private Image black;
    private float fromAlpha;
    private float toAlpha;
    private float fadeTime;
    private float elapsed;
    private NoneParamDelegate onFinished;

    public static FadeAnimationScript GetInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("FadeAnimationScript");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<FadeAnimationScript>();
        }
        return instance;
    }

    void Awake()
    {
        black = gameObject.AddComponent<Image>();
        black.color = new Color(0, 0, 0, 0);
    }

    public void FadeInBlack(NoneParamDelegate onFinished)
    {
        FadeInBlack(DefaultFadeTime, onFinished);
    }

    public void FadeInBlack(float time, NoneParamDelegate onFinished)
    {
        DoFade(1, time, onFinished);
    }

    public void FadeOutBlack(float time, NoneParamDelegate onFinished)
    {
        DoFade(0, time, onFinished);
    }

    private void DoFade(float alpha, float time, NoneParamDelegate callBack)
    {
        fromAlpha = black.color.a;
        toAlpha = alpha;
        fadeTime = time;
        elapsed = 0;
        onFinished = callBack;
        enableAlphaAnimation = true;
    }

    void Update()
    {
        if (!enableAlphaAnimation)
        {
            return;
        }

        // Real time, so a fade also runs while the game is paused.
        elapsed += Time.unscaledDeltaTime;
        float t = fadeTime > 0 ? Mathf.Clamp01(elapsed / fadeTime) : 1;
        black.color = new Color(0, 0, 0, Mathf.Lerp(fromAlpha, toAlpha, t));
        if (t < 1)
        {
            return;
        }

        // The callback may start the next fade, so this one is cleared first.
        enableAlphaAnimation = false;
        NoneParamDelegate callBack = onFinished;
        onFinished = null;
        if (callBack != null)
        {
            callBack();
        }
    }

    void OnLevelWasLoaded(int level)
    {
        if (black.color.a > 0 && !enableAlphaAnimation)
        {
            // UIMgr lives on across scenes, so the input switched off before the change comes
            // back once the new scene shows.
            FadeOutBlack(DefaultFadeTime, delegate
            {
                Singleton<UIMgr>.Instance.SetUIEnable(true);
            });
        }
    }
}
