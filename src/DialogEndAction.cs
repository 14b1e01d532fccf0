using UnityEngine;

/// <summary>
/// What DialogPanel does after the last line of a dialog.
/// </summary>
public enum DialogEndAction
{
    None,
    ChangeScene,
    ChangeMission,
    ActiveSelf
}
