using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 引导小手点击动画：每个物体一条DOTween序列
/// </summary>
public class HanderIconAnimation
{
    private static HanderIconAnimation mInstance;
    public static HanderIconAnimation Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new HanderIconAnimation();
            }
            return mInstance;
        }
    }

    private Dictionary<Transform, Sequence> mDic_trans_seq = new Dictionary<Transform, Sequence>();
    /// <summary>
    /// The scale each transform had before its first animation, restored when it is killed.
    /// </summary>
    private Dictionary<Transform, Vector3> mDic_trans_scale = new Dictionary<Transform, Vector3>();

    /// <summary>
    /// One click: the hand presses down to `scale` in `time` and comes back up in `time`; with
    /// isLoop it repeats until KillSeq. A running animation on the same transform is replaced.
    /// </summary>
    public void ShowClickAnimation(Transform trans, Vector3 scale, float time, bool isLoop)
    {
        if (trans == null)
        {
            return;
        }
        KillSeq(trans);
        Vector3 normalScale = trans.localScale;
        mDic_trans_scale[trans] = normalScale;

        Sequence seq = DOTween.Sequence();
        seq.Append(trans.DOScale(scale, time).SetEase(Ease.Linear));
        seq.Append(trans.DOScale(normalScale, time).SetEase(Ease.Linear));
        if (isLoop)
        {
            seq.SetLoops(-1);
        }
        mDic_trans_seq[trans] = seq;
    }

    /// <summary>
    /// Stops the animation on trans and puts its scale back; nothing happens for null or a
    /// transform that was never animated.
    /// </summary>
    public void KillSeq(Transform trans)
    {
        if (trans == null)
        {
            return;
        }
        Sequence seq;
        if (mDic_trans_seq.TryGetValue(trans, out seq))
        {
            seq.Kill();
            mDic_trans_seq.Remove(trans);
        }
        Vector3 normalScale;
        if (mDic_trans_scale.TryGetValue(trans, out normalScale))
        {
            trans.localScale = normalScale;
            mDic_trans_scale.Remove(trans);
        }
    }
}
