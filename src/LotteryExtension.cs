using System;
using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using UnityEngine;

/// <summary>
/// 抽奖扩展
/// </summary>
public static class LotteryExtension
{
    /// <summary>
    /// 抽奖轮播动画：高亮按顺序在一圈格子上跳动，逐渐变慢，停在目标格子
    /// </summary>
    public static class LotteryAni
    {
        /// <summary>
        /// 当前高亮的格子
        /// </summary>
        public static ReactiveProperty<Transform> mLunboingTrans = new ReactiveProperty<Transform>();

        private static Tweener mTweener;

        /// <summary>
        /// Steps the highlight from ring[0] around the ring `loops` full laps and then on to
        /// `target`, slowing down towards the end, over `duration` seconds; onComplete runs once
        /// the highlight rests on the target.
        /// </summary>
        public static void PlayOrderSkipAni(List<Transform> ring, Transform target, int loops, float duration, Action onComplete)
        {
            if (mTweener != null)
            {
                mTweener.Kill();
            }
            int targetIndex = Math.Max(0, ring.IndexOf(target));
            int allSteps = Math.Max(0, loops) * ring.Count + targetIndex;
            mLunboingTrans.Value = ring[0];

            mTweener = DOTween.To(value =>
            {
                // Ease out (1 - (1 - t)^2): the steps come fast at first and slow down at the end.
                float eased = 1 - (1 - value) * (1 - value);
                int step = Math.Min(allSteps, (int)(eased * allSteps));
                mLunboingTrans.Value = ring[step % ring.Count];
            }, 0, 1, duration).SetEase(Ease.Linear);
            mTweener.OnComplete(() =>
            {
                mTweener = null;
                mLunboingTrans.Value = ring[allSteps % ring.Count];
                if (onComplete != null)
                {
                    onComplete();
                }
            });
        }
    }
}
