using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Image target, float endValue, float duration) { return default; }
        public static Tweener DOFade(this Text target, float endValue, float duration) { return default; }
    }
}
