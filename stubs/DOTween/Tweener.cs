using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public abstract class Tweener : Tween { }
}
