/*
 * Supplies reward amounts as virtual methods, so a subclass can override any single amount. Some
 * amounts are fixed, some are random, and some are scaled from
 * MainGameMgr.Instance.mRedMain.GetGameVolume().
 */
using UnityEngine;

public class GameVolumeGetInfo{

    #region  合成
    public virtual int MergeNoUpVolume(int botanyid)
    {
        return 100;
    }
    public virtual int MergetUpVolume(int botanyid)
    {
        return 0;
    }

    #endregion
    #region  签到
    /// <summary>
    /// Returns defaultVolume and sets addvolume to twice that amount; 50 gives 50 and 100.
    /// </summary>
    public virtual int SigninVolume(int index, int defaultVolume,out int addvolume)
    {
        addvolume = defaultVolume * 2;
        return defaultVolume;
    }
    public virtual int Signin_online_volume(int defaultVolume, out int addvolume)
    {
        addvolume = defaultVolume * 2;
        return defaultVolume;
    }
    public virtual int LotterVolume(int defaultVolume)
    {
        // The three listed amounts are scaled down with truncation: 5000 gives 833, 1000 gives 400
        // and 10000 gives 1000. Any other value is returned as is.
        switch (defaultVolume)
        {
            case 5000:
                return (int)(defaultVolume / 6.0f);
            case 1000:
                return (int)(defaultVolume / 2.5f);
            case 10000:
                return (int)(defaultVolume / 10.0f);
            default:
                break;
        }
        return defaultVolume;
    }

    public virtual int MainPanelGetOnLineVolume()
    {
        return (int)(MainGameMgr.Instance.mRedMain.GetGameVolume()*0.5f);
    }
    #endregion
    #region  任务


    public virtual int TaskPanelVolume(int index)
    {
        return 0;
    }
    public virtual int MapIconVolume()
    {
        // Unity's float Range includes both ends, so the factor runs from 1.1 to 1.7 before
        // truncation.
        return (int)(Random.Range(1.1f, 1.7f) * GameData.GameVolumeRotaio);
    }
    public virtual int RedTaskVolume()
    {
        return 0;
    }
    #endregion

    public virtual int ShareSystemVolume(out int addvolume)
    {
        int defaultvalue = MainGameMgr.Instance.mRedMain.GetGameVolume();
        // Truncated third: a game volume of 100 gives 33, and addvolume becomes 165.
        defaultvalue = (int)(defaultvalue/3.0f);
        addvolume = defaultvalue * 5;
        return defaultvalue;
    }

    public virtual int SmallEnmeyDesroyVolume()
    {
        // The int overload excludes the upper bound, so results run from 200 to 349.
        return Random.Range(200, 350);
    }
    public virtual int SmallWinVolume()
    {
        return MainGameMgr.Instance.mRedMain.GetGameVolume();
    }
    public virtual int BossWinVolume()
    {
        return MainGameMgr.Instance.mRedMain.GetGameVolume() * 2;
    }
}
