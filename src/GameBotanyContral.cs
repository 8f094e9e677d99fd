using System.Collections.Generic;
using UniRx;
using UnityEngine;

/// <summary>
/// 植物底座控制：底座登记(按底座ID顺序)、正在拖拽的底座、拖拽时的指针位置、植物是否允许攻击
/// </summary>
public class GameBotanyContral
{
    private static GameBotanyContral mInstance;
    public static GameBotanyContral Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameBotanyContral();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Park ID -> park. BoxsSetting registers the parks as 1..N in order, so enumeration follows
    /// park order: BuyBotany takes the first empty park, CreatRedpack looks at the last two.
    /// </summary>
    public Dictionary<int, GameBotanyBase> mDic_parkID_GameBotanyBase = new Dictionary<int, GameBotanyBase>();

    /// <summary>
    /// The park being dragged, null when no drag runs.
    /// </summary>
    public ReactiveProperty<GameBotanyBase> ChangeBotanyBase = new ReactiveProperty<GameBotanyBase>();

    /// <summary>
    /// 拖拽时的指针屏幕位置
    /// </summary>
    public ReactiveProperty<Vector2> MousePos = new ReactiveProperty<Vector2>();

    /// <summary>
    /// 拖拽起点(被按下底座的中心)
    /// </summary>
    public Vector3 MousePos_Star;

    /// <summary>
    /// Whether plants may attack; panels that cover the board switch it off while they are open.
    /// </summary>
    public bool BotanyIsAllowAttack { get; set; } = true;

    /// <summary>
    /// A park registered again under the same ID replaces the old one and keeps its place.
    /// </summary>
    public void AddParkID(GameBotanyBase botany)
    {
        mDic_parkID_GameBotanyBase.AddData(botany.ParkID, botany);
    }

    /// <summary>
    /// The park with this ID, null for an unknown ID.
    /// </summary>
    public GameBotanyBase GetParkInfo(int parkId)
    {
        return mDic_parkID_GameBotanyBase.TryGet(parkId);
    }
}
