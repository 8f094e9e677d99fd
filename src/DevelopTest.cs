/// <summary>
/// Holds an empty DevelopTest class and GameQA, a set of static helpers. They change progress
/// counters or spawn a red pack by delegating to the MainGameMgr and GameData singletons, and they
/// make no checks of their own.
/// </summary>
public class DevelopTest
{

}

public class GameQA
{
    public static void AddMergeBotany(int addvalue)
    {
        MainGameMgr.Instance.mMainGame.AddMergeInfo(addvalue);
    }
    public static void AddBuyBotany(int addvalue)
    {
        MainGameMgr.Instance.mMainGame.AddBotanyBuyInfo(addvalue);
    }
    public static void AddVideo(int addvalue)
    {
        GameDataCall.Instance.LocalDataCall.Videos += addvalue;
    }

    public static void AddLottery(int addvalue)
    {
        GameDataCall.Instance.LocalDataCall.Lottery += addvalue;
    }
    public static void AddBotanyUnlockLv(int addvalue)
    {
        GameData.Instance.BotanyUnlockLv += addvalue;
    }
    public static void CreatRedPack()
    {
        MainGameMgr.Instance.mMainGame.CreatRedpack();
    }

    public static void AddMergeNumbers(int botanyid,int addvalue)
    {
        // Reads the current merge count for botanyid and writes back the sum, so a negative
        // addvalue lowers it.
        GameData.Instance.UpdateBotanyMergeData(botanyid, GameData.Instance.GetBotanyMerges(botanyid) + addvalue);
    }
}
