/*
 * A slot plant that adds tutorial gating to the drag handling of GameBotanyBase. While a guide
 * slot is set, only that slot can start or finish a drag, and a drop is accepted only on the
 * guide's target slot; otherwise ReturnLogic sends the plant back. A successful upgrade also
 * reports one merge to the main game. A newly created plant pops in with a scale tween and a
 * pooled effect.
 */
using DG.Tweening;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

public class GameBotany : GameBotanyBase
{
    /// <summary>
    /// 正常是可以拖拽的
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData)
    {
        // A guide click ID of 0 or less means no tutorial step is active, so any slot may be
        // pressed.
        if (MainGameMgr.Instance.mMainGame.GuideClickParkid >0&& MainGameMgr.Instance.mMainGame.GuideClickParkid!=ParkID)
        {
            return;
        }
        base.OnPointerDown(eventData);
    }


    public override void OnPointerUp(PointerEventData eventData)
    {
        // A release on a slot that started no drag (another finger) leaves the drag alone.
        if (GameBotanyContral.Instance.ChangeBotanyBase.Value != this)
        {
            return;
        }
        // During a tutorial, a drag that somehow began on another slot is sent back instead of
        // being dropped.
        if (MainGameMgr.Instance.mMainGame.GuideClickParkid > 0 && MainGameMgr.Instance.mMainGame.GuideClickParkid != ParkID)
        {
            ReturnLogic();
            return;
        }
        // If the pointer ends over nothing, or over an object with RecycleListen, the slot checks
        // are skipped and the base handler decides.
        var upObj = eventData.pointerCurrentRaycast.gameObject;
        if (upObj != null && upObj.GetComponent<RecycleListen>()==null)
        {
            // A drop on any object that is not a slot returns the plant to where it came from.
            if (upObj.GetComponent<GameBotanyBase>() == null)
            {
                ReturnLogic();
                return;
            }
            int parkid = upObj.GetComponent<GameBotanyBase>().ParkID;
            // With a guide target of, say, 3, a drop on slot 5 is returned and only a drop on slot
            // 3 reaches the base handler.
            if (MainGameMgr.Instance.mMainGame.GuideTargetParkid>0)
            {
                if (MainGameMgr.Instance.mMainGame.GuideTargetParkid != parkid)
                {
                    ReturnLogic();
                    return;
                }

            }

        }



        base.OnPointerUp(eventData);
    }


    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
    }


    public override void ChangeAni(int botanyid1, int botanyid2, Action OnComplete)
    {
        base.ChangeAni(botanyid1, botanyid2, OnComplete);
    }
    public override void UpBotany(GameObject oneObj, GameObject towObj, bool isInsetAni =true)
    {
        base.UpBotany(oneObj, towObj, isInsetAni);
        // One merge is counted after the base upgrade, whatever isInsetAni is.
        MainGameMgr.Instance.mMainGame.AddMergeInfo(1);
    }


    public override void UpBotanyAni(int oldbotanyid, GameBotanyBase base1, GameBotanyBase base2, System.Action OnComplete)
    {
        // Only the OnComplete callback of the wrapper is passed on to the base animation.
        var BaseAni = new BaseAni();
        BaseAni.OnComplete = OnComplete;
        base.UpBotanyAni(oldbotanyid, base1, base2, BaseAni.OnComplete);
    }

    public override void BeChange()
    {
        base.BeChange();
    }

    public override void NoBeChange()
    {
        base.NoBeChange();
    }

    public override void UpdateParkUIState(int botanyID)
    {

        base.UpdateParkUIState(botanyID);
    }

    public override void PlayCreatAni(BotanyBase mBotanyBase)
    {
        // Scaling to zero with duration 0 and hiding the canvas group keep the plant invisible for
        // the 0.1-second delay; it then grows to full size with an OutBack ease while the creation
        // effect spawns at its position.
        mBotanyBase.transform.DOScale(Vector3.zero, 0);
        UIExtension.HideCanvasGroup(mBotanyBase.transform);
        Observable.Timer(TimeSpan.FromSeconds(0.1f)).Subscribe(_ =>
        {
            UIExtension.ShowCanvasGroup(mBotanyBase.transform);
            mBotanyBase.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutBack);
            PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_BotanyCreat, mBotanyBase.transform.position, 1);
        });

    }

    /// <summary>
    /// Pairs a merge position with a completion callback; PlayMergeEffect spawns the merge effect
    /// at merPos, then invokes the callback if one is set.
    /// </summary>
    private sealed class BaseAni
    {
        public Vector3 merPos;

        public System.Action OnComplete;


        internal void PlayMergeEffect()
        {

            PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_hebing, merPos, 1);
            if (OnComplete != null)
            {
                OnComplete();
            }
        }


    }
}
