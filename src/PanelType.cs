/// <summary>
/// 面板类型：每个值对应一个面板预制体 Resources/UIPanel/&lt;值名&gt;
/// </summary>
public enum PanelType
{
    /// <summary>
    /// MainPanel is the first member, value 0, so it is the default of any PanelType field that is
    /// never assigned.
    /// </summary>
    MainPanel,
    Game_AutoMerge,
    Game_FirePower,
    Guidepanel_automeger,
    LotteryPanel,
    MergeRewardPanel,
    OpenRedPanel,
    PlayerInfoPanel,
    RedPanel,
    ShareBonusPanel,
    ShareExplainPanel,
    SharesystemWindows_Reward,
    SignInPanel,
    TaskPanel,
    TipPanel,
    WinPanel,
    Windows_3_botany,
    Windows_FreeUpgrade,
    Windows_GetFreeBotany,
    Windows_InfoTip,
    Windows_Red,
    Windows_UnlockBotany,
    /// <summary>
    /// Members are numbered in declaration order, so inserting one earlier shifts the numbers of
    /// all that follow.
    /// </summary>
    WithdrawPanel,
    /// <summary>
    /// 退出游戏确认：主面板是最后一个面板时，返回键弹出它
    /// </summary>
    ExitGamePanel,
}
