/*
 * Settings toggle for music that starts from the saved GameData.GameMusic value and saves each
 * change after the base switch logic runs. It shows the close sprite when the slider moves left
 * and the open sprite otherwise.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Switch_Music : SwitchSlider_H
{
    [Header("贴图组件")]
    public Image MImage;
    [Header("打开贴图")]
    public Sprite OPenSprite;
    [Header("关闭贴图")]
    public Sprite CloseSprite;

    public override void SetDefalutState()
    {
        DefaultSwitch = GameData.Instance.GameMusic ? Switch.ON : Switch.OFF;
    }
    public override void SliderAni(bool isLeft)
    {
        MImage.SetImage(isLeft ? CloseSprite : OPenSprite);
    }

    public override void State_ON()
    {
        base.State_ON();
        GameData.Instance.GameMusic = true;
    }

    public override void State_OFF()
    {
        base.State_OFF();
        GameData.Instance.GameMusic = false;
    }
}
