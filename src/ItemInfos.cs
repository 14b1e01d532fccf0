/*
 * Holds a serialized list of ItemObjectInfo item definitions on a component.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemInfos : MonoBehaviour
{
    public List<ItemObjectInfo> AllItems = new List<ItemObjectInfo>();
}
