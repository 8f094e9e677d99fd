/*
 * Tops up red packets on the map through a lazily created singleton. The constructor subscribes a
 * 30-second interval that asks the main game to create one whenever the botany unlock level is at
 * least 6 and fewer than two are counted. If the level is below 6 at construction, reaching 6 also
 * triggers one creation. The add and remove calls keep the count and a list of icons.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UniRx;
using System;

public class RedpackAutoCheck
{
    private static RedpackAutoCheck mInstace;

    public static RedpackAutoCheck Instance
    {
        get
        {
            if (mInstace == null) mInstace = new RedpackAutoCheck();
            return mInstace;
        }
    }

    public List<GameObject> List_mapredIcon = new List<GameObject>(2);

    int RedpackCreatCheckDis = 30;
    public RedpackAutoCheck()
    {
        mInit();
    }

    public void Init()
    {

    }



    public int MapHaveRedPacks { get; private set; }

    void mInit()
    {
        if (GameData.Instance.BotanyUnlockLv < 6)
        {
            GameData.Instance.GameBotanyUnlockLv.Subscribe(value =>
            {
                if (value == 6)
                {
                    MainGameMgr.Instance.mMainGame.CreatRedpack();
                }
            });
        }

        //定期检查,有需要创建的则创建
        Observable.Interval(TimeSpan.FromSeconds(RedpackCreatCheckDis)).Subscribe(_ =>
        {
            if (GameData.Instance.BotanyUnlockLv < 6) return;

            if (MapHaveRedPacks >= 2) return;
            MainGameMgr.Instance.mMainGame.CreatRedpack();
        });


    }
    public void AddRedpack(GameObject redpack)
    {
        // The counter rises on every call, even when redpack is already listed, so it can differ
        // from the list size.
        MapHaveRedPacks += 1;
        if (!List_mapredIcon.Contains(redpack))
            List_mapredIcon.Add(redpack);
    }

    public void RemoveRedpack(GameObject redpack)
    {
        // The count drops even when redpack is not listed, so it can fall below the list size or
        // below zero.
        MapHaveRedPacks -= 1;
        if (List_mapredIcon.Contains(redpack))
            List_mapredIcon.Remove(redpack);
    }

    public GameObject GetMapRedpack()
    {
        if (List_mapredIcon.Count == 0) return null;
        return List_mapredIcon[0];
    }
}
