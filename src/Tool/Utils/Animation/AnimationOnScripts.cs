using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Tool.Utils.Animation
{
    /// <summary>
    /// 脚本实现的UI动画
    /// </summary>
    public static class AnimationOnScripts
    {
        // 散开半径、散开时间、飞行时间、相邻图标的出发间隔
        private const float SpreadRadius = 80f;
        private const float SpreadTime = 0.3f;
        private const float FlyTime = 0.5f;
        private const float FlyGap = 0.05f;

        /// <summary>
        /// Coin flight: the icons spread into a ring around the start, then fly to the end one by
        /// one. delayTime: seconds until the first icon arrives; durtationTime: seconds from the
        /// first arrival to the last. onArrive runs for each icon as it arrives, onComplete once
        /// after the last one.
        /// </summary>
        public static void CoinFlyAni_UI(List<Transform> icons, Vector3 startPos, Vector3 endPos, out float delayTime, out float durtationTime, Action<Transform> onArrive, Action onComplete)
        {
            delayTime = SpreadTime + FlyTime;
            durtationTime = icons.Count > 1 ? (icons.Count - 1) * FlyGap : 0;
            if (icons.Count == 0)
            {
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }

            for (int i = 0; i < icons.Count; i++)
            {
                Transform icon = icons[i];
                bool isLast = i == icons.Count - 1;
                double angle = 2 * Math.PI * i / icons.Count;
                Vector3 spreadPos = new Vector3(startPos.x + SpreadRadius * (float)Math.Cos(angle), startPos.y + SpreadRadius * (float)Math.Sin(angle), startPos.z);

                icon.position = startPos;
                icon.localScale = Vector3.one;
                Sequence seq = DOTween.Sequence();
                seq.Append(icon.DOMove(spreadPos, SpreadTime).SetEase(Ease.OutBack));
                // Waits at the spread position for its turn (a move to where it already is).
                seq.Append(icon.DOMove(spreadPos, i * FlyGap));
                seq.Append(icon.DOMove(endPos, FlyTime).SetEase(Ease.Linear));
                seq.AppendCallback(() =>
                {
                    if (onArrive != null)
                    {
                        onArrive(icon);
                    }
                    if (isLast && onComplete != null)
                    {
                        onComplete();
                    }
                });
            }
        }
    }
}
