/*
 * Shared base for withdraw-condition cards, holding the inspector references the subclasses draw
 * into; on Awake it shows or hides the percentage text by IsShowSliderValueText, but only when
 * that text is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
public class ConditionBase : Withdraw_Condition_base
{
    public Text InfoText;
    public Text SliderInfoText;
    public Image SliderValue;
    public Button VideoBtn;
    public Button WithdrawBtn;
    [Header("是否显示进度百分比")]
    public bool IsShowSliderValueText;
    [Header("进度条百分比")]
    public Text SliderValueText;

    private void Awake()
    {
        if (SliderValueText!=null)
        {
            if (this.IsShowSliderValueText)
            {
                SliderValueText.transform.ShowCanvasGroup();
            }
            else
            {
                SliderValueText.transform.HideCanvasGroup();
            }
        }
    }
}
