using UnityEngine;

/// <summary>
/// Base of every page opened by UIMgr. The page registers itself with UIMgr while it lives and
/// calls its close callback when it is destroyed.
/// </summary>
public abstract class BaseUI : MonoBehaviour
{
    public UIPage page;
    public bool acceptBackKey;

    protected NoneParamDelegate closeCallBack;

    protected Camera UICamera
    {
        get { return Camera.main; }
    }

    public abstract void RefreshPage(params int[] param);

    public abstract void OnKeyBackPressed();

    public void SetOnCloseCallBack(NoneParamDelegate callBack)
    {
        closeCallBack = callBack;
    }

    protected virtual void Awake()
    {
        Singleton<UIMgr>.Instance.CheckUIInDic(this);
    }

    protected virtual void OnDestroy()
    {
        // At shutdown UIMgr may be destroyed first; it is looked up, not created again.
        UIMgr uiMgr = FindObjectOfType<UIMgr>();
        if (uiMgr != null && uiMgr.GetUI(page) == this)
        {
            uiMgr.RemoveUIInDic(this);
        }
        if (closeCallBack != null)
        {
            closeCallBack();
        }
    }
}
