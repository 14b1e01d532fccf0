/// <summary>
/// Offers the trial of a gun the player does not own; confirming closes the page and runs the
/// confirm callback.
/// </summary>
public class UITryGun : BaseUI
{
    protected NoneParamDelegate confirmCallBack;

    public override void RefreshPage(params int[] param)
    {
    }

    public void SetConfirmCallBack(NoneParamDelegate cb)
    {
        confirmCallBack = cb;
    }

    public void OnConfirmPressed()
    {
        Singleton<UIMgr>.Instance.HideUI(page);
        if (confirmCallBack != null)
        {
            confirmCallBack();
        }
    }

    public override void OnKeyBackPressed()
    {
    }
}
