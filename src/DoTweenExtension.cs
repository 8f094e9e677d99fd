/*
 * Helpers that move a number from a start to an end over a duration with a DOTween sequence and
 * hand each step to a Text or a callback, sometimes running a completion action afterwards. Each
 * helper builds its own auto-killed sequence and returns nothing, so the caller gets no handle to
 * the tween.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class DoTweenExtension
{


    public static void DoAnimation_heartbeat(this Transform mtrans, float duration, int skipTimes, float skipSpeed)
    {
    }

    /// <summary>
    /// 文字跳动
    /// </summary>

    public static void TextJump(this Text mtext, float oldtext, float newText, float durtion, Action onComplete)
    {
        // onComplete runs once the text has reached newText; the sequence is then killed.
        Sequence sequence = DOTween.Sequence();
        sequence.SetAutoKill();
        sequence.Append(DOTween.To(value =>
        {
            mtext.text = value.GetFloat(1).ToString();
        }, oldtext, newText, durtion));
        sequence.AppendCallback(() =>
        {
            if (onComplete != null) onComplete();
        });
    }

    public static void NumberJump(int startNumber, int targetNumber, float durtion, Action<int> callbackValue)
    {
        Sequence sequence = DOTween.Sequence();
        sequence.SetAutoKill();
        sequence.Append(DOTween.To(value =>
        {
            // The cast truncates toward zero, so a tween from 0 to 10 reports 9 while the value is
            // 9.7. The int bounds are widened to float for DOTween.To, and a null callbackValue
            // throws on every step.
            callbackValue((int)value);
        }, startNumber, targetNumber, durtion));
    }
    public static void NumberJump(int startNumber, int targetNumber, float durtion, Action<int> callbackValue, Action onComplete)
    {
        Sequence sequence = DOTween.Sequence();
        sequence.SetAutoKill();
        sequence.Append(DOTween.To(value =>
        {
            callbackValue((int)value);
        }, startNumber, targetNumber, durtion));
        // The callback is appended after the tween, so onComplete runs only once the value has
        // reached targetNumber. A null onComplete is skipped.
        sequence.AppendCallback(() =>
        {
            if (onComplete != null) onComplete();
        });
    }

    public static void NumberJump(float startNumber, float targetNumber, float durtion, Action<float> callbackValue)
    {
        Sequence sequence = DOTween.Sequence();
        sequence.SetAutoKill();
        sequence.Append(DOTween.To(value =>
        {
            callbackValue(value);
        }, startNumber, targetNumber, durtion));
    }
}
