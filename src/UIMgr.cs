/*
 * Opens and closes UI pages: ShowUI instantiates the prefab stored at the page's enum index under
 * the "Canvas" object and registers it by page type, while allPage keeps pages in opening order
 * for the back key. A page type is registered once, and UIShowTip pages are never registered.
 * SetUIEnable toggles the scene's EventSystem, and Update sends Escape to the newest page that
 * accepts it.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;
using Zombie3D;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GMGSDK;

/// <summary>
/// UI管理器类
/// </summary>
public class UIMgr : Singleton<UIMgr>
{
    protected static UIMgr instances;

    protected float lastPressBackTime = 0;

    protected EventSystem eventSystem;

    public List<GameObject> uiPrefab = new List<GameObject>();

    /// <summary>
    /// One entry per page type; the first registered instance is the one kept.
    /// </summary>
    protected Dictionary<UIPage, BaseUI> allUI = new Dictionary<UIPage, BaseUI>();

    protected Stack<UIPage> pageStack = new Stack<UIPage>();

    protected List<BaseUI> allPage = new List<BaseUI>();

    protected bool isUIEnable = true;

    /// <summary>
    /// 显示指定页面
    /// </summary>
    /// <param name="to">页面index</param>
    public BaseUI ShowUI(UIPage to, params int[] param)
    {
        GameObject g = UnityEngine.Object.Instantiate(uiPrefab[(int)to]);
        g.transform.parent = GameObject.Find("Canvas").transform;
        // Zero anchored position and size delta make a prefab with stretched anchors fill the
        // canvas.
        g.transform.localPosition = new Vector3(0, 0, g.transform.position.z);
        g.transform.localScale = Vector3.one;
        g.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        g.GetComponent<RectTransform>().sizeDelta = Vector2.zero;

        BaseUI ui = g.GetComponent<BaseUI>();
        // RefreshPage runs before registration, so during its own first refresh a page is not yet
        // returned by GetUI.
        ui.RefreshPage(param);

        // A second instance of a registered type stays unregistered, so HideUI and GetUI reach
        // only the first.
        if (ui.page != UIPage.UIShowTip && allUI.ContainsKey(ui.page) == false)
        {
            allUI.Add(ui.page, ui);
            allPage.Add(ui);
        }

        return ui;
    }

    public void ShowUIGetReward(int cashNum = 0, int diaNum = 0, string gunName = "")
    {
        GameObject g = UnityEngine.Object.Instantiate(uiPrefab[(int)UIPage.UIGetReward]);
        g.transform.parent = GameObject.Find("Canvas").transform;
        g.transform.localPosition = new Vector3(0, 0, g.transform.position.z);
        g.transform.localScale = Vector3.one;
        g.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        g.GetComponent<RectTransform>().sizeDelta = Vector2.zero;

        UIGetReward ui = g.GetComponent<UIGetReward>();
        ui.Init(cashNum, diaNum, gunName);

        if (ui.page != UIPage.UIShowTip && allUI.ContainsKey(ui.page) == false)
        {
            allUI.Add(ui.page, ui);
            allPage.Add(ui);
        }
    }

    /// <summary>
    /// 关闭指定页面
    /// </summary>
    /// <param name="page">页面index</param>
    public void HideUI(UIPage page, bool destroy = true)
    {
        if (page == UIPage.UIShowTip)
        {
            return;
        }

        // An unregistered page makes the indexer throw KeyNotFoundException; the object is
        // destroyed at once, not at frame end.
        GameObject g = allUI[page].gameObject;

        allPage.Remove(allUI[page]);
        allUI.Remove(page);

        UnityEngine.Object.DestroyImmediate(g);
    }

    public BaseUI GetUI(UIPage _page)
    {
        if (allUI.ContainsKey(_page))
        {
            return allUI[_page];
        }

        return null;
    }

    /// <summary>
    /// 用来手动添加字典里没有的page 
    /// </summary>
    /// <param name="ui"></param>
    ///
    public void CheckUIInDic(BaseUI ui)
    {

        if (ui.page == UIPage.UIShowTip)
        {
            return;
        }

        if (allUI.ContainsKey(ui.page) == false)
        {
            allUI.Add(ui.page, ui);
            allPage.Add(ui);
        }

    }

    public void RemoveUIInDic(BaseUI ui)
    {

        if (ui.page == UIPage.UIShowTip)
        {
            return;
        }

        if (allUI.ContainsKey(ui.page))
        {
            allUI.Remove(ui.page);
            allPage.Remove(ui);
        }
    }

    public void DoChangeScene()
    {
        // Only the registries are cleared; no page objects are destroyed here.
        allUI.Clear();
        allPage.Clear();
    }

    /// <summary>
    /// 得到当前页面
    /// </summary>
    /// <returns> 页面</returns>
    public UIPage GetCurPage()
    {
        // Peek throws InvalidOperationException when pageStack is empty.
        return pageStack.Peek();
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnKeyBackPressed();
        }
    }

    public void SetUIEnable(bool _enable)
    {
        if (eventSystem == null)
        {
            // The EventSystem is looked up by name once and then cached.
            eventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
        }
        eventSystem.enabled = _enable;

        this.isUIEnable = _enable;
    }

    private void OnKeyBackPressed()
    {
        if (allPage.Count == 0 || !isUIEnable)
            return;

        // Presses within 0.5 seconds of the last handled one are dropped: handled at 10.0, a press
        // at 10.3 is ignored. The timestamp moves only after every guard passes.
        if (Time.time - lastPressBackTime < 0.5f)
            return;

        if (FadeAnimationScript.GetInstance() == null || FadeAnimationScript.GetInstance().enableAlphaAnimation == true)
        {
            return;
        }

        lastPressBackTime = Time.time;

        // Walks from the newest page to the oldest; only the first with acceptBackKey handles the
        // key.
        for (int i = 1; allPage.Count >= i; i++)
        {
            if (allPage[allPage.Count - i].acceptBackKey)
            {
                allPage[allPage.Count - i].OnKeyBackPressed();
                break;
            }
        }
    }
}
