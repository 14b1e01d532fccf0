/*
 * Holds the reward a lottery tile grants: its kind, amount, and weapon name for GUN rewards.
 */
using UnityEngine;
public class LotteryItemInfo : MonoBehaviour
{
    [CNNameAttribute("类型")]
    public LotteryType type;
    [CNNameAttribute("数量")]
    public int num;
    [CNNameAttribute("名称")]
    public string gunName;
}
