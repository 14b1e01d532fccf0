using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public abstract class BaseUI : MonoBehaviour
{
    public UIPage page;
    public bool acceptBackKey;
    protected Camera UICamera;
    public abstract void RefreshPage(params int[] param);
    public abstract void OnKeyBackPressed();
    public void SetOnCloseCallBack(NoneParamDelegate callBack) { }
    protected virtual void OnDestroy() { }
}
