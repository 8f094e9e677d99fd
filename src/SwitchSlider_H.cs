/*
 * Two-state toggle whose knob is tweened with DOTween between LeftPos (off) and RightPos (on).
 * Awake asks SetDefalutState for the start state and places the knob without animation. After
 * that, each click flips mSwitch, animates, and calls the State_ON or State_OFF hook. Subclasses
 * override SetDefalutState, SliderAni and the State_ methods; the base always starts ON.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SwitchSlider_H : MonoBehaviour
{
    public enum Switch
    {
        ON,
        OFF,
    }
    /// <summary>
    /// 默认状态
    /// </summary>
    public Switch DefaultSwitch;

    /// <summary>
    /// 按钮点击区
    /// </summary>
    public Button ClickBtn;

    /// <summary>
    /// 滑块
    /// </summary>
    public Transform Slider;

    public Vector3 LeftPos = new Vector3(-39.9f, 0, 0);
    public Vector3 RightPos = new Vector3(35.52f, 0, 0);
    /// <summary>
    /// Passed to DOAnchorPos as the tween duration in seconds, so a larger value means a slower
    /// move.
    /// </summary>
    public float MoveSpeed = 0.2f;

    /// <summary>
    /// Holds the live state; DefaultSwitch is read only during Awake, so changing it later has no
    /// effect on clicks.
    /// </summary>
    private Switch mSwitch;
    private void Awake()
    {
        // Runs before DefaultSwitch is read because it overwrites the Inspector value.
        SetDefalutState();

        mSwitch = DefaultSwitch;

        // The start position is set at once, and SliderAni then shows the start state (the
        // subclasses' sprite); only clicks animate the slider.
        switch (DefaultSwitch)
        {
            case Switch.ON:
                Slider.GetComponent<RectTransform>().anchoredPosition = RightPos;
                break;
            case Switch.OFF:
                Slider.GetComponent<RectTransform>().anchoredPosition = LeftPos;
                break;
        }
        SliderAni(DefaultSwitch == Switch.OFF);
        ClickBtn.onClick.AddListener(delegate {
            AudioMgr.Instnace.PlayButton();
            // ON flips to OFF and moves left, and OFF flips to ON and moves right. The hook runs
            // as soon as the tween starts, not after it ends. The start state itself calls no
            // State_ hook.
            switch (mSwitch)
            {
                case Switch.ON:
                    mSwitch = Switch.OFF;
                    SliderAni(true);
                    State_OFF();
                    break;
                case Switch.OFF:
                    mSwitch = Switch.ON;
                    SliderAni(false);
                    State_ON();
                    break;
            }
        });
    }

    public virtual void SliderAni(bool isLeft)
    {
        Slider.GetComponent<RectTransform>().DOAnchorPos(isLeft ? LeftPos : RightPos, MoveSpeed); 
    }
    public virtual void SetDefalutState()
    {
        DefaultSwitch = Switch.ON;
    }
    public virtual void State_ON()
    {
        Debug.LogWarning("打开状态");
    }
    public virtual void State_OFF()
    {
        Debug.LogWarning("关闭状态");
    }
}
