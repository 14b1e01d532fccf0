/*
 * Manages one game-mode button on the level page. Init shows a one-time unlock notice and NEW
 * badge when PlayerPrefs flags the mode. DoSelect switches the button between its selected and
 * unselected looks. When selected, it also records the mode in DynamicData and asks UILevel to
 * show that mode's page.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public enum GameMode//0普通模式 1奖励模式 2防守模式 3无尽模式
{
    NORMAL,       //普通
    REWARD,       //奖励模式
    DEFEND,       //防守模式
    ENDLESS,      //无尽模式
}

public class ModeSelect : MonoBehaviour
{
    [CNNameAttribute("模式")]
    public GameMode mode;
    [CNNameAttribute("NEW")]
    public GameObject imageNew;
    [CNNameAttribute("光圈")]
    public GameObject quan;
    [CNNameAttribute("红点")]
    public GameObject redPoint;
    [CNNameAttribute("名称")]
    public Text ModeName;
    [CNNameAttribute("按钮图片")]
    public Image btnImage;
    [CNNameAttribute("选中图片")]
    public Sprite select;
    [CNNameAttribute("未选中图片")]
    public Sprite unSelect;
    [CNNameAttribute("模式展示名称")]
    public string modeDisplayName;

    protected UILevel ui;
    public bool IsSelect { get; set; }

    /// <summary>
    /// ui has to be assigned before RefreshNew, which calls into it.
    /// </summary>
    public void Init(UILevel _ui)
    {
        ui = _ui;
        RefreshNew();
        RefreshRedPoint();
        ModeName.text = modeDisplayName;
    }

    public void DoSelect(bool isSelect)
    {
        IsSelect = isSelect;
        if(IsSelect)
        {
            Singleton<DynamicData>.Instance.gameMode = mode;
            ui.SetPageShow(mode);
        }
        ModeName.gameObject.SetActive(isSelect);
        quan.SetActive(isSelect);
        btnImage.sprite = !isSelect ? unSelect : select;
        if (isSelect)
        {
            // A selected button grows to 1.2 scale over 0.3 seconds; deselecting returns it to 1
            // over 0.2 seconds.
            btnImage.transform.DOScale(1.2f, 0.3f).SetEase(Ease.OutCubic);
        }
        else
        {
            btnImage.transform.DOScale(1, 0.2f).SetEase(Ease.Linear);
        }
    }

    private void RefreshRedPoint()
    {

    }

    private void RefreshNew()
    {
        // A value of 1 under the mode's name marks a fresh unlock. It is reset to 0 and saved, so
        // the notice shows only once.
        bool isUnlock = PlayerPrefs.GetInt(mode.ToString(),0) == 1;
        if(isUnlock)
        {
            ui.ShowModelUnlock((int)mode);
            imageNew.SetActive(true);
            PlayerPrefs.SetInt(mode.ToString(), 0);
            PlayerPrefs.Save();
        }
    }
}
