/*
 * Shows one daily box's cash and diamond reward with its ready and got marks, and pays the reward
 * when pressed if DailyTaskMgr's GetDailyBox allows it.
 */
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;

/// <summary>
/// One energy box of the daily page: shut, ready to open or already got.
/// </summary>
public class DailyBoxInfo : MonoBehaviour
{
    public Text cashText;
    public Text diaText;
    public GameObject ready;
    public GameObject got;

    protected int cash;
    protected int dia;
    protected int index;

    public void Init(int _cash, int _dia, int _index, bool isGot)
    {
        cash = _cash;
        dia = _dia;
        index = _index;
        cashText.text = cash.ToString();
        diaText.text = dia.ToString();
        ready.SetActive(Singleton<DailyTaskMgr>.Instance.GetDailyBoxReady(index));
        got.SetActive(isGot);
    }

    public void OnBoxPressed()
    {
        // GetDailyBox decides the claim; when it returns false, nothing is played, paid or saved.
        if (!Singleton<DailyTaskMgr>.Instance.GetDailyBox(index))
        {
            return;
        }
        Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
        GameApp.GetInstance().GetGameState().Alert_cash(cash);
        GameApp.GetInstance().GetGameState().Alert_diamond(dia);
        GameApp.GetInstance().Save();
        Singleton<UIMgr>.Instance.ShowUIGetReward(cash, dia, string.Empty);
        // Re-runs Init with isGot true to show the got mark and to re-read the ready mark after
        // the claim.
        Init(cash, dia, index, true);
    }
}
