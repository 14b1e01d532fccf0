/*
 * Animates one slot-machine reel of reward tiles and grants the reward it stops on. DoStart picks
 * a target tile and starts the spin sound and the DoPause coroutine. Update scrolls every tile
 * upward at moveSpeed, easing toward targetSpeed while spinning, and recycles the top tile to the
 * bottom. After three seconds DoPause waits for the chosen tile to reach the third slot, then
 * stops and snaps the reel. Half a second later setUIEnable re-enables the button, and ShowResult
 * grants cash, diamonds or a weapon and saves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Zombie3D;
using System.Collections;
using UnityEngine.UI;

public enum LotteryType
{
    GUN,
    CASH,
    DIAMOND,
}

public class LotteryItem : MonoBehaviour
{
    /// <summary>
    /// Reel tiles in order from the top; Update rotates this list, and index 2 is the result slot.
    /// </summary>
    public List<RectTransform> allRewards;
    protected bool isStart = false;
    /// <summary>
    /// Thresholds on a 0 to 99 roll, in tile order; DoStart stops on the first entry the roll does
    /// not exceed.
    /// </summary>
    public int[] probability;
    public int index;
    protected AudioSource spinAudio;
    protected float moveSpeed = 0;
    protected int stopIndex;
    protected float targetSpeed = 3000;

    public AudioClip spin;
    public AudioClip Stop;
    public AudioClip reward;
    public UILottery ui;

    //10	2	10
    //2 10  9

    public int[,] gunPos = new int[,] { { 10, 2, 10 }, { 2, 10, 9 } };
    private void Update()
    {
        
        if (isStart)
        {
            // A lerp factor of 10 per second brings the speed to targetSpeed quickly. After the
            // stop the speed stays 0, because isStart is false.
            moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, 10 * Time.deltaTime);
        }
        for (int i = 0; i < allRewards.Count; i++)
        {
            Vector2 pos = allRewards[i].anchoredPosition;
            allRewards[i].anchoredPosition = new Vector2(0, pos.y + moveSpeed * Time.deltaTime);
        }

        Vector2 topPos = allRewards[0].anchoredPosition;
        // Once the top tile rises past 254, it is placed one tile height below the last tile and
        // moved to the end of the list, so the reel loops.
        if (topPos.y > 254)
        {
            allRewards[0].anchoredPosition = new Vector2(0, allRewards[allRewards.Count - 1].anchoredPosition.y - allRewards[0].sizeDelta.y);
            allRewards.Add(allRewards[0]);
            allRewards.RemoveAt(0);
        }
    }

    /// <summary>
    /// A _times of 40 or 80 takes the stop tile from gunPos for this reel index. Any other value
    /// rolls 0 to 99: with thresholds 30, 70 and 99, a roll of 45 stops on tile 1. If no threshold
    /// is reached, stopIndex keeps its previous value.
    /// </summary>
    public void DoStart(int _times, int index)
    {
        if(_times == 40)
        {
            stopIndex = gunPos[0,index];
        }
        else if(_times == 80)
        {
            stopIndex = gunPos[1,index];
        }
        else
        {
            int random = UnityEngine.Random.Range(0, 100);
            for (int i = 0; i < probability.Length; i++)
            {
                if (random <= probability[i])
                {
                    stopIndex = i;
                    Debug.Log("stopIndex = " + stopIndex);
                    break;
                }
            }
        }
        
        isStart = true;
        spinAudio = Singleton<SoundManager>.Instance.PlayEffect(spin, true);
        Singleton<DailyTaskMgr>.Instance.AddDailyTaskNum(DailyTask.LOTTERY, 1, true);
        ui.SetBtnEnable(index, false);
        StartCoroutine(DoPause());
    }

    IEnumerator DoPause()
    {
        yield return new WaitForSeconds(3f);
        Debug.Log("stopIndex = " + stopIndex);
        // Polls each frame until the tile named Item followed by stopIndex sits in the result
        // slot, so tiles are expected to be named Item0, Item1 and so on.
        while (allRewards[2].gameObject.name != string.Format("Item{0}",stopIndex))
        {
            yield return 1;
        }
        moveSpeed = 0;
        isStart = false;
        if (spinAudio != null)
        {
            spinAudio.Stop();
            spinAudio = null;
        }
        Singleton<SoundManager>.Instance.PlayEffect(Stop);
        StartCoroutine(setUIEnable(allRewards[2].GetComponent<LotteryItemInfo>()));
        for (int i = 0; i < allRewards.Count; i++)
        {
            // Moves each tile to a height of (2 - i) tiles, so the result tile at index 2 lands at
            // 0 with a bounce.
            allRewards[i].DOLocalMove(new Vector3(0, allRewards[0].sizeDelta.y * (2 - i), 0), 0.4f).SetEase(Ease.OutBounce);
        }
        
    }

    IEnumerator setUIEnable(LotteryItemInfo info)
    {
        yield return new WaitForSeconds(0.5f);
        ui.SetBtnEnable(index, true);
        Singleton<SoundManager>.Instance.PlayEffect(reward);
        ShowResult(info);
    }

    private void ShowResult(LotteryItemInfo info)
    {
        LotteryType type = info.type;
        switch(type)
        {
            case LotteryType.CASH:
                GameApp.GetInstance().GetGameState().Alert_cash(info.num);
                Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShowTip, new int[] {info.num, (int)TipType.CASH});
                GameApp.GetInstance().Save();
                break;
            case LotteryType.DIAMOND:
                GameApp.GetInstance().GetGameState().Alert_diamond(info.num);
                Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShowTip, new int[] { info.num, (int)TipType.DIAMOND });
                GameApp.GetInstance().Save();
                break;
            case LotteryType.GUN:
                List<Weapon> list = GameApp.GetInstance().GetGameState().GetWeapons();
                foreach (Weapon weapon in list)
                {
                    // The weapon whose Name equals gunName becomes owned; if none matches, nothing
                    // is granted.
                    if (weapon.Name == info.gunName)
                    {
                        weapon.Exist = WeaponExistState.Owned;
                        GameApp.GetInstance().Save();
                        break;
                    }
                }
                break;
        }
    }

    public void OnDestroy()
    {
        if(spinAudio != null)
        {
            spinAudio.Stop();
            spinAudio = null;
        }
       
    }

    /// <summary>
    /// Stopping the looped spin sound here and in OnDestroy keeps it from playing after the reel is
    /// hidden.
    /// </summary>
    public void OnDisable()
    {
        if (spinAudio != null)
        {
            spinAudio.Stop();
            spinAudio = null;
        }
    }
}
