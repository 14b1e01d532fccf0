/*
 * Serializable data for one item: id, type, title and description, weight, food and water exchange
 * amounts, parts count and icon. Most fields carry a CNNameAttribute with a Chinese name.
 */
using UnityEngine;

[System.Serializable]
public class ItemObjectInfo
{
    public int id;
    [CNNameAttribute("类型")]
    public AllItemType type;
     [CNNameAttribute("标题")]
    public string title;
     [CNNameAttribute("描述")]
    public string desc;
     [CNNameAttribute("重量")]
    public float weight;
    [CNNameAttribute("兑换食物")]
    public int exchangeFood;
    [CNNameAttribute("兑换水")]
    public int exchangeWater;
    [CNNameAttribute("零件")]
    public int parts;
    public Sprite icon;
}
