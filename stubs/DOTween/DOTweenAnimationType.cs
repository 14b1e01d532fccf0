// Stand-in for DOTween's DOTweenAnimationType: the kinds of animation the views use.
namespace DG.Tweening
{
    public enum DOTweenAnimationType { None, LocalMove, Scale, Fade }
}
