// Stand-in for DOTween (DG.Tweening shortcuts): the DO* tweens of Transform, RectTransform, CanvasGroup, Image.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Each DO* shortcut hands the Tweener a startup closure that reads the target's current value
    /// only when the tween first plays, then maps the eased fraction k to a component-wise linear
    /// blend toward the end value, landing exactly on it once k reaches 1; DORotate Fast first
    /// shifts each euler axis by at most 180 degrees.
    /// </summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return k => target.localScale = Lerp(from, endValue, k);
            });
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.position;
                return k => target.position = Lerp(from, endValue, k);
            });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.position.y;
                return k =>
                {
                    Vector3 p = target.position;
                    target.position = new Vector3(p.x, Lerp(from, endValue, k), p.z);
                };
            });
        }

        /// <summary>Fast: world euler angles go to endValue the short way round. LocalAxisAdd: endValue is added to the local euler angles.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new Tweener(target, duration, () =>
            {
                if (mode == RotateMode.LocalAxisAdd)
                {
                    Vector3 local = target.localEulerAngles;
                    Vector3 to = new Vector3(local.x + endValue.x, local.y + endValue.y, local.z + endValue.z);
                    return k => target.localEulerAngles = Lerp(local, to, k);
                }
                Vector3 from = target.eulerAngles;
                Vector3 near = new Vector3(
                    from.x + DeltaAngle(from.x, endValue.x),
                    from.y + DeltaAngle(from.y, endValue.y),
                    from.z + DeltaAngle(from.z, endValue.z));
                return k => target.eulerAngles = k >= 1f ? endValue : Lerp(from, near, k);
            });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector2 from = target.anchoredPosition;
                return k => target.anchoredPosition = new Vector2(Lerp(from.x, endValue.x, k), Lerp(from.y, endValue.y, k));
            });
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.anchoredPosition.y;
                return k => target.anchoredPosition = new Vector2(target.anchoredPosition.x, Lerp(from, endValue, k));
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.alpha;
                return k => target.alpha = Lerp(from, endValue, k);
            });
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.fillAmount;
                return k => target.fillAmount = Lerp(from, endValue, k);
            });
        }

        private static float Lerp(float a, float b, float k)
        {
            return k >= 1f ? b : a + (b - a) * k;
        }

        private static float DeltaAngle(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f)
            {
                d -= 360f;
            }
            else if (d < -180f)
            {
                d += 360f;
            }
            return d;
        }

        private static Vector3 Lerp(Vector3 a, Vector3 b, float k)
        {
            return new Vector3(Lerp(a.x, b.x, k), Lerp(a.y, b.y, k), Lerp(a.z, b.z, k));
        }
    }
}
