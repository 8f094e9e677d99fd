/*
 * Changes the base ad behavior in three ways: interstitials can be blocked by level, the splash
 * can be skipped, and every analytics event is also handed to PublicLogInfo.SaveUmeng.
 */
using UnityEngine;

public class ADControl_one : ADControlBase
{
    public override void ShowIntAd(string id)
    {

        // Returns without showing anything when InitKeyMgr refuses this id at the current target
        // level.
        if (!InitKeyMgr.Instance.IsCouldPlayInit(id, GameDataCall.Instance.LocalDataCall.TargetLevel))
        {
            return;
        }

        base.ShowIntAd(id);
    }

    public override void ShowBanner(string key)
    {
        base.ShowBanner(key);
    }


    public override void ShowSplash(string key)
    {


        // The splash is skipped only when EnterGames is exactly 1; any other value, 0 included,
        // shows it.
        if (ADControlDataMgr.Instance.mData.EnterGames == 1)
        {
            return;
        }
        base.ShowSplash(key);
    }


    public override void ShowRwAd(string id, AndroidControl.Callback complete, AndroidControl.Callback close = null, AndroidControl.Callback fail = null)
    {
        base.ShowRwAd(id, complete, close, fail);
    }

    public override void UMStatistics(string id, string table = null)
    {

        base.UMStatistics(id, table);
        PublicLogInfo.SaveUmeng(id, table);
    }
}
