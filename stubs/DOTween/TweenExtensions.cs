// Stand-in for DOTween's TweenExtensions (tween control).
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t != null && t.active) t.Rewind(includeDelay);
        }
    }
}
