using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static void Rewind(this Tween t, bool includeDelay = true) { }
    }
}
