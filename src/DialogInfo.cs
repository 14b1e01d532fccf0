using System;
using UnityEngine;

/// <summary>
/// One line of a dialog. A getPrize line hands in the current mission when it is shown.
/// </summary>
[Serializable]
public class DialogInfo
{
    public bool getPrize;
    public string content;
}
