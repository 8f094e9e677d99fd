/*
 * Auto-merge offer popup. Close pops the panel. Skip pops it, queues a one-minute auto-merge info
 * tip, pushes the tip panel and logs two analytics counts keyed by the target level.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuidePanelAutomerge : MonoBehaviour
{
    [Header("跳转按钮")]
    public Transform SkipBtn;
    [Header("关闭按钮")]
    public Transform CloseBtn;

    void Start()
    {
        SkipBtn.GetButton().onClick.AddListener(() =>
        {
            SkipBtnLogic();
        });

        CloseBtn.GetButton().onClick.AddListener(() =>
        {
            //音效
            AudioMgr.Instnace.PlayButton();

            UIPanelManager.Instance.PopPanel();
        });
    }

    private void SkipBtnLogic()
    {
        //音效
        AudioMgr.Instnace.PlayButton();

        UIPanelManager.Instance.PopPanel();

        // The callback runs only when the tip invokes it. If auto-merge is open it adds 60 to the
        // running countdown; otherwise it starts one at 60. This info is stored before the tip
        // panel is pushed.
        Windows_InfoTipBase.SetAutomergeInfo(string.Format("自动合成 x{0}分钟", 1), callback => 
        {
            if (MainGameMgr.Instance.mMainGame.GameAutoMergeIsOpen.Value)
            {
                Tool.Utils.CountDown.CountDownMgr.Instance.mCountDown.AddTime(Tool.Utils.CountDown.CountDownType.AutoMerge, 60);
            }
            else
            {
                Tool.Utils.CountDown.CountDownMgr.Instance.mCountDown.Active(Tool.Utils.CountDown.CountDownType.AutoMerge, 60);
            }
        });

        UIPanelManager.Instance.PushPanel(PanelType.Windows_InfoTip);

        UmengDisMgr.Instance.CountOnPeoples("passive_autop_open", GameData.Instance.GameTargetLevel.ToString());
        UmengDisMgr.Instance.CountOnNumber("passive_autou_open", GameData.Instance.GameTargetLevel.ToString());
    }
}
