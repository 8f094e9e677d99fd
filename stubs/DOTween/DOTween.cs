// Stand-in for DOTween (DG.Tweening.DOTween): creating virtual tweens and sequences.
namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>A virtual tween: calls setter with the value going from startValue to endValue.</summary>
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return new Tweener(null, duration, () => k => setter(startValue + (endValue - startValue) * k));
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }
}
