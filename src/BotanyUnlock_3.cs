/*
 * Shows a plant reward popup. Setinfo stores the plant id, free-plant count and one button
 * callback in static fields before the panel is used, and it must run before any click because the
 * callback is invoked without a check. Start sends both buttons to that callback with a
 * ButtonType, and UpdateUI fills the icon and the count text from the same fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotanyUnlock_3 : MonoBehaviour
{
    [Header("关闭按钮")]
    public Transform CloseBtn;
    [Header("领取按钮")]
    public Transform GetBtn;

    [Header("植物Icon")]
    public Image BotanyIcon;
    [Header("植物等级信息")]
    public Text BotanyInfo;


    public enum ButtonType
    {
        CloseBtn,
        GetBtn,
    }

    /// <summary>
    /// These fields are static, so Setinfo can run before any instance exists, and every instance
    /// shows the values from the last call.
    /// </summary>
    private static int mBotanyid;
    private static int mAddvalue;
    private static System.Action<ButtonType> mBtnCallback;

    public static void Setinfo(int botanyid, int addvalue, System.Action<ButtonType> mcallback)
    {
        mBotanyid = botanyid;
        mAddvalue = addvalue;
        mBtnCallback = mcallback;
    }


    void Start()
    {
        CloseBtn.GetButton().onClick.AddListener(CloseBtnLogic);
        GetBtn.GetButton().onClick.AddListener(GetBtnLogic);
    }

    private void GetBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        mBtnCallback(ButtonType.GetBtn);
    }

    private void CloseBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
        mBtnCallback(ButtonType.CloseBtn);
    }

    public void UpdateUI()
    {
        BotanyInfo.text = string.Format("免费植物X{0}", mAddvalue);
        BotanyIcon.SetImage(MainGameMgr.Instance.mMainGame.GetSprite_botanyDefalut(mBotanyid));
    }
}
