// Stand-in for DOTween's ShortcutExtensions (Transform shortcuts).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// Internal here, unlike DOTween, whose DOScale with a Vector3 end is public.
        /// </summary>
        internal static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Tweener t = new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
            t.snapping = snapping;
            return t;
        }
    }
}
