using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Root of a scene's mission objects. Its children are named by their ids.
/// </summary>
public class SceneMissionObjects : MonoBehaviour
{
    /// <summary>
    /// "*" shows every child, otherwise only the children listed as "id1,id2,id3" are shown.
    /// </summary>
    public void SetMissionObjectVisiable(string objects)
    {
        List<string> ids = new List<string>(objects.Split(','));
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            child.SetActive(objects == "*" || ids.Contains(child.name));
        }
    }
}
