using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class UITryGun : BaseUI
{
    public override void RefreshPage(params int[] param) { }
    public override void OnKeyBackPressed() { }
    public void SetConfirmCallBack(NoneParamDelegate cb) { }
}
