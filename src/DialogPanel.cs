/*
 * Steps through the lines of one dialog, one per pointer press, and runs the dialog's end action
 * after the last line. dialogIndex counts the lines already shown. SetDiaLogInfo activates the
 * panel and shows the line at the current index, and each OnPointerDown advances.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DialogPanel : MonoBehaviour, IPointerDownHandler
{
    public Image roleAvatar;
    public Text content;
    protected Dialog dialogInfo;
    protected int dialogIndex;

    public void SetDiaLogInfo(Dialog info)
    {
        dialogInfo = info;
        gameObject.SetActive(true);
        ShowText();
    }

    private void ShowText()
    {
        // Once every line is shown, the panel hides, the index resets to 0 for the next dialog and
        // the end action runs; with 3 lines, the press after the third ends it.
        if (dialogIndex == dialogInfo.infos.Count)
        {
            gameObject.SetActive(false);
            dialogIndex = 0;
            DoDialogOver();
            return;
        }

        // A line flagged getPrize advances the mission at the moment that line is displayed.
        if (dialogInfo.infos[dialogIndex].getPrize)
        {
            Singleton<MissionMgr>.Instance.DoChangeMission();
        }

        content.text = dialogInfo.infos[dialogIndex].content;
        dialogIndex++;
    }

    private void DoDialogOver()
    {
        switch (dialogInfo.endAction)
        {
            case DialogEndAction.ChangeScene:
                Singleton<MissionMgr>.Instance.ChangeSceneToMission();
                break;
            case DialogEndAction.ChangeMission:
                Singleton<MissionMgr>.Instance.DoChangeMission();
                // The mission advances first, so ShowNextDialog matches against the new mission
                // id.
                Singleton<DialogMgr>.Instance.ShowNextDialog();
                break;
            case DialogEndAction.ActiveSelf:
                Singleton<DialogMgr>.Instance.ActiveDialogNpc();
                break;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        ShowText();
    }
}
