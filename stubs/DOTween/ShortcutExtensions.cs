// Stand-in for DOTween's shortcut methods (DOMove, DOScale, DORotate, DOLookAt, DOFade, shakes): each
// makes a tween of one value of a Transform or a UI Graphic.
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.position, v => target.position = v, endValue, duration, Vector3.one, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration)
        {
            return Vector(target, () => target.position, v => target.position = v, new Vector3(endValue, 0f, 0f), duration, Vector3.right);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration)
        {
            return Vector(target, () => target.position, v => target.position = v, new Vector3(0f, endValue, 0f), duration, Vector3.up);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveZ(this Transform target, float endValue, float duration)
        {
            return Vector(target, () => target.position, v => target.position = v, new Vector3(0f, 0f, endValue), duration, Vector3.forward);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Vector3.one, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Vector(target, () => target.localPosition, v => target.localPosition = v, new Vector3(endValue, 0f, 0f), duration, Vector3.right);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Vector(target, () => target.localPosition, v => target.localPosition = v, new Vector3(0f, endValue, 0f), duration, Vector3.up);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveZ(this Transform target, float endValue, float duration)
        {
            return Vector(target, () => target.localPosition, v => target.localPosition = v, new Vector3(0f, 0f, endValue), duration, Vector3.forward);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration, Vector3.one);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, Vector3.one * endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, 0f, 0f), duration, Vector3.right);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, new Vector3(0f, endValue, 0f), duration, Vector3.up);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleZ(this Transform target, float endValue, float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, new Vector3(0f, 0f, endValue), duration, Vector3.forward);
        }

        // Turns through Euler angles: Fast takes the short way round on each axis, FastBeyond360 the
        // whole difference (a turn of 360 and more).
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Start(new TweenerCore<Quaternion, Vector3, QuaternionOptions>(target, () => target.rotation, q => target.rotation = q, endValue, duration, (q, e, rel) =>
            {
                Vector3 a = q.eulerAngles;
                Vector3 change = rel ? e : e - a;
                if (mode == RotateMode.Fast && !rel)
                {
                    change = new Vector3(Shortest(change.x), Shortest(change.y), Shortest(change.z));
                }
                return p => Quaternion.Euler(a + change * p);
            }));
        }

        public static TweenerCore<Quaternion, Quaternion, NoOptions> DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return DOTween.Start(new TweenerCore<Quaternion, Quaternion, NoOptions>(target, () => target.rotation, q => target.rotation = q, endValue, duration,
                (a, b, rel) => p => Quaternion.Slerp(a, b, p)));
        }

        // Turns to face the point (the direction is taken when the tween starts).
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration)
        {
            return DOTween.Start(new TweenerCore<Quaternion, Vector3, QuaternionOptions>(target, () => target.rotation, q => target.rotation = q, towards, duration, (a, point, rel) =>
            {
                Quaternion b = Quaternion.LookRotation(point - target.position);
                return p => Quaternion.Slerp(a, b, p);
            }));
        }

        // Image and Text: only the alpha moves; the colour is read afresh at each step.
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.Start(new TweenerCore<Color, Color, ColorOptions>(target, () => target.color, c => target.color = c, new Color(0f, 0f, 0f, endValue), duration, (a, e, rel) => p =>
            {
                Color c = target.color;
                c.a = a.a + (e.a - a.a) * p;
                return c;
            }));
        }

        /// <summary>
        /// The randomness argument is ignored in this stub, which draws each offset uniformly
        /// within plus or minus strength on every axis; DOTween uses randomness to vary the shake's
        /// direction.
        /// </summary>
        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato, float randomness)
        {
            return Shake(target, () => target.localScale, v => target.localScale = v, duration, strength, vibrato);
        }

        /// <summary>
        /// As with DOShakeScale, randomness is ignored here, unlike DOTween.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato, float randomness)
        {
            return Shake(target, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v), duration, strength, vibrato);
        }

        // A Vector3 tween. With an axis mask only that axis moves; the others are read afresh at each
        // step, so tweens on different axes of one value run side by side. snapping: whole numbers.
        internal static TweenerCore<Vector3, Vector3, VectorOptions> Vector(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, Vector3 mask, bool snapping = false)
        {
            return DOTween.Start(new TweenerCore<Vector3, Vector3, VectorOptions>(target, getter, setter, endValue, duration, (a, e, rel) =>
            {
                Vector3 b = rel ? a + e : e;
                return p =>
                {
                    Vector3 v = a + (b - a) * p;
                    if (snapping)
                    {
                        v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
                    }
                    return mask == Vector3.one ? v : Vector3.Scale(v, mask) + Vector3.Scale(getter(), Vector3.one - mask);
                };
            }));
        }

        // vibrato shakes a second: random offsets within the strength that fade out, then back to the
        // start value at the end.
        static Tweener Shake(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, Vector3 strength, int vibrato)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            return DOTween.Start(new TweenerCore<Vector3, Vector3, VectorOptions>(target, getter, setter, strength, duration, (a, s, rel) =>
            {
                Vector3[] points = new Vector3[n + 1];
                points[0] = a;
                points[n] = a;
                for (int i = 1; i < n; i++)
                {
                    Vector3 offset = new Vector3(UnityEngine.Random.Range(-s.x, s.x), UnityEngine.Random.Range(-s.y, s.y), UnityEngine.Random.Range(-s.z, s.z));
                    points[i] = a + offset * (1f - (float)i / n);
                }
                return p =>
                {
                    float f = Math.Max(0f, Math.Min(p, 1f)) * n;
                    int i = Math.Min((int)f, n - 1);
                    return points[i] + (points[i + 1] - points[i]) * (f - i);
                };
            }));
        }

        static float Shortest(float angle)
        {
            angle %= 360f;
            return angle > 180f ? angle - 360f : angle < -180f ? angle + 360f : angle;
        }
    }
}
