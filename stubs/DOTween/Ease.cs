// Stand-in for DOTween's Ease: the eases the game uses, plus OutQuad, DOTween's default.
namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, OutCubic, OutQuint, OutExpo, OutBounce }
}
