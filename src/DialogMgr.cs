/*
 * Routes each dialog to one of two UI panels and remembers the NPC of the last dialog shown. Init
 * must run first: it creates the dialog and side-tip panels through GameApp.ShowUI and hides both.
 * ShowDialog sends aside dialogs to the side-tip panel and all others to the dialog panel.
 * ShowNextDialog and ActiveDialogNpc act on the stored NPC and are called from DialogPanel when a
 * dialog ends.
 */
using UnityEngine;
using Zombie3D;

public class DialogMgr : Singleton<DialogMgr>
{
    protected DialogPanel dialogPanel;
    protected SideTipPanel sideTipPanel;
    protected NPCBase dialogNpc;
    public void Init()
    {
        dialogPanel = GameApp.GetInstance().ShowUI("UIDialog", ShowUIType.Normal).GetComponent<DialogPanel>();
        sideTipPanel = GameApp.GetInstance().ShowUI("UISideTip", ShowUIType.Normal).GetComponent<SideTipPanel>();
        dialogPanel.gameObject.SetActive(false);
        sideTipPanel.gameObject.SetActive(false);
    }

    public void ShowDialog(Dialog dialog,NPCBase npc)
    {
        dialogNpc = npc;
        if (dialog.isAside)
        {
            sideTipPanel.SetTipContent(dialog);
        }
        else
        {
            dialogPanel.SetDiaLogInfo(dialog);
        }
    }

    /// <summary>
    /// 电台广播需要读取到达到条件的对话
    /// </summary>
    public void ShowNextDialog()
    {
        int missionId = Singleton<MissionMgr>.Instance.curMission.id;
        // Shows only the first of the stored NPC's dialogs whose relatedMission equals the current
        // mission id; if none matches, nothing is shown. dialogNpc must already be set by an
        // earlier ShowDialog.
        foreach (Dialog dialog in dialogNpc.missionDialogs)
        {
            if (dialog.relatedMission == missionId)
            {
                ShowDialog(dialog,dialogNpc);
                break;
            }
        }
    }

    /// <summary>
    /// 需要在对话完成后激活解锁任务的npc
    /// </summary>
    public void ActiveDialogNpc()
    {
        dialogNpc.DoActive();
    }

}
