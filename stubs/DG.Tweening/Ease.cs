// Stand-in for DOTween's Ease: the default (OutQuad) and InBack.
namespace DG.Tweening
{
    public enum Ease
    {
        OutQuad,
        InBack
    }
}
