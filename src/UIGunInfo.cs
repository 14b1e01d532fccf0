using UnityEngine;
using Zombie3D;

/// <summary>
/// Ui gun info. (the model show in the scene)
/// </summary>
public class UIGunInfo : MonoBehaviour {
    /// <summary>
    /// Local offset, scale and rotation for placing this gun model in the UI view.
    /// </summary>
    public Vector3 uiLocalOffset;
    public Vector3 uiLocalScale;
    public Vector3 uiLocalRotation;
}
