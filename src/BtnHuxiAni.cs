using System;
using DG.Tweening;
using UniRx;
using UnityEngine;

/// <summary>
/// 按钮呼吸动画：延迟后开始，每个周期放大缩小一次
/// </summary>
public class BtnHuxiAni : MonoBehaviour
{
    // 呼吸放大倍数 / 一次呼吸的时间
    private const float MaxScale = 1.1f;
    private const float BreathTime = 0.8f;

    private Sequence mSeq;
    private IDisposable mDelayTimer;

    /// <summary>
    /// Restarts the animation: after `delay` seconds the button breathes once (up to MaxScale and
    /// back in BreathTime) every `interval` seconds.
    /// </summary>
    public void RePlayAni(float delay, float interval)
    {
        StopAni();
        mDelayTimer = Observable.Timer(TimeSpan.FromSeconds(delay)).Subscribe(_ =>
        {
            float half = BreathTime / 2;
            mSeq = DOTween.Sequence();
            mSeq.Append(transform.DOScale(new Vector3(MaxScale, MaxScale, MaxScale), half).SetEase(Ease.Linear));
            mSeq.Append(transform.DOScale(Vector3.one, half).SetEase(Ease.Linear));
            // Rest at normal size for the rest of the interval.
            mSeq.Append(transform.DOScale(Vector3.one, Math.Max(0f, interval - BreathTime)));
            mSeq.SetLoops(-1);
        }).AddTo(this);
    }

    private void StopAni()
    {
        if (mDelayTimer != null)
        {
            mDelayTimer.Dispose();
            mDelayTimer = null;
        }
        if (mSeq != null)
        {
            mSeq.Kill();
            mSeq = null;
        }
        transform.localScale = Vector3.one;
    }
}
