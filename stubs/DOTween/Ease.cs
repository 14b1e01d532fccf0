using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear, OutCubic, OutQuint, OutExpo, OutBounce }
}
