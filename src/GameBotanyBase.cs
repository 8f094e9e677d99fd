/*
 * Handles one plant slot: pressing, dragging and releasing it moves, merges or recycles the plant
 * it holds. The shared value GameBotanyContral.ChangeBotanyBase holds the slot being dragged, and
 * every slot subscribes to it to update its mask and tint. The slot's entry in MapBotanyDataMgr is
 * the stored state. ChangePos and UpBotany rewrite those entries, and UpdateBotanyState rebuilds
 * this slot's plant, red packet or empty view from them. Merges can play a split-and-rejoin
 * animation using the shared EampBotany icons before the slots refresh.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;


public class GameBotanyBase : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Read by BotanySpineContral.SetBoxInfo through GameBotanyContral.GetParkInfo; a plant placed
    /// here fires only while this is true.
    /// </summary>
    [Header("是否运行攻击")]
    public bool IsAllowAttack;
    [Header("底座ID")]
    public int ParkID;
    [Header("Chi")]
    public Transform ChiParent;
    /// <summary>
    /// 0 means the slot is empty, and most handlers below return early on it.
    /// </summary>
    [Header("该位置的植物ID")]
    public int BotanyID;
    [Header("遮罩")]
    public GameObject Mask;
    [Header("该位置中心点")]
    public Transform CenterPos;
    /// <summary>
    /// Cleared for 2.5 s by AutoMergeDelayAllow and true otherwise.
    /// </summary>
    public bool mIsCanAutoMerge { get; private set; } = true;
    /// <summary>
    /// Non-null while the slot shows a red packet icon; presses and releases on the slot are
    /// ignored then.
    /// </summary>
    public Transform mRedpack { get; set; }
    
    /// <summary>
    /// Plant object created for this slot, or null while the slot is empty.
    /// </summary>
    private BotanyBase mBotanyBase;
    /// <summary>
    /// Set on the dragged slot while its merge animation plays, so that slot ignores pointer input
    /// until the animation's callback clears it.
    /// </summary>
    private bool mIsBanClick_drag;
    /// <summary>
    /// Pooled attack-full effect, or null when none is shown.
    /// </summary>
    private Transform mEffect_attackfull;
    Vector3 mEffectOffset = new Vector3(0,3f,0);

    /// <summary>
    /// Only publishes the pointer position to the shared MousePos value.
    /// </summary>
    public virtual void OnDrag(PointerEventData eventData)
    {
        if (mIsBanClick_drag) return;
        GameBotanyContral.Instance.MousePos.Value = eventData.position;
    }
    
    /// <summary>
    /// Starts a drag only if the slot holds a plant, has no red packet and no other slot is already
    /// being dragged. Setting ChangeBotanyBase notifies every slot, and the drag start point is
    /// recorded as this slot's centre.
    /// </summary>
    public virtual void OnPointerDown(PointerEventData eventData)
    {
        if (mIsBanClick_drag) return;

        if (BotanyID == 0)
            return;
        
        if (mRedpack != null)
            return;
        
        if (GameBotanyContral.Instance.ChangeBotanyBase.Value != null)
            return;
        
        GameBotanyContral.Instance.ChangeBotanyBase.Value = this;
        GameBotanyContral.Instance.MousePos_Star = CenterPos.position;
    }
    
    /// <summary>
    /// Only the slot being dragged handles a release. Clearing ChangeBotanyBase before UpdateData
    /// notifies every slot, which resets masks and colours before the swap or merge runs.
    /// </summary>
    public virtual void OnPointerUp(PointerEventData eventData)
    {
        if (mIsBanClick_drag) return;

        if (GameBotanyContral.Instance.ChangeBotanyBase.Value != this)
            return;

        if (BotanyID == 0)
            return;
        
        if (mRedpack != null)
            return;

        // Whatever the pointer is over at release decides the outcome.
        GameObject upObj = eventData.pointerCurrentRaycast.gameObject;

        // Dropping on an object that has RecycleListen calls RecycleBotany, then ends the drag and
        // calls ReturnLogic without changing slot data here.
        if (upObj != null && upObj.GetComponent<RecycleListen>() != null)
        {
            MainGameMgr.Instance.mMainGame.RecycleBotany();
            GameBotanyContral.Instance.ChangeBotanyBase.Value = null;
            ReturnLogic();
            return;
        }

        GameBotanyContral.Instance.ChangeBotanyBase.Value = null;
        UpdateData(upObj);
    }
    
    void Start()
    {
        // While a drag is active, the dragged slot gets BeChange and every other slot gets
        // NoBeChange. Each slot then tints its plant by comparing ids: with id 3 dragged, slots
        // holding 3 stay white, others turn grey and empty slots are skipped. On release the value
        // is null, so only NoBeChange runs and all plants return to white.
        GameBotanyContral.Instance.ChangeBotanyBase.Subscribe(value =>
        {
            if (value == this)
                BeChange();
            else
                NoBeChange();

            if (value != null)
            {
                UpdateParkUIState(value.BotanyID);
            }
        }).AddTo(this);
        
        MainGameMgr.Instance.mMainGame.GameAttackFullIsOpen.Subscribe(value =>
        {
            SetBotanyAttackFull(value);
        }).AddTo(this);
    }

    /// <summary>
    /// ParkID must be assigned first, because both registration and UpdateBotanyState look the slot
    /// up by it.
    /// </summary>
    public void SetParkID(int mparkid)
    {
        ParkID = mparkid;
        GameBotanyContral.Instance.AddParkID(this);
        UpdateBotanyState();
    }
    
    /// <summary>
    /// Has an effect only while auto merge is on: it blocks this slot from auto merging for 2.5 s,
    /// then allows it again.
    /// </summary>
    public void AutoMergeDelayAllow()
    {
        if (MainGameMgr.Instance.mMainGame.GameAutoMergeIsOpen.Value)
        {
            mIsCanAutoMerge = false;
            Observable.Timer(TimeSpan.FromSeconds(2.5d)).Subscribe(_ =>
            {
                mIsCanAutoMerge = true;
            });
        }
    }
    
    /// <summary>
    /// Rebuilds the slot from its stored info. With no info it removes the plant. With a red packet
    /// it creates the icon once. Otherwise it creates or re-pops the plant, takes the stored plant
    /// id and matches the attack-full effect to the current mode.
    /// </summary>
    public void UpdateBotanyState()
    {
        MapBotanyDataMgr.ParkInfo parkInfo = MapBotanyDataMgr.Instance.GetInfo(ParkID);

        if (parkInfo == null)
        {
            if (mBotanyBase != null)
            {
                // Runs before BotanyID is zeroed, because SetBotanyAttackFull returns early on 0
                // and would otherwise leave the effect in place.
                SetBotanyAttackFull(false);
                Destroy(mBotanyBase.gameObject);
                mBotanyBase = default;
                BotanyID = 0;
            }
        }
        else
        {
            if (parkInfo.IsHaveRed)
            {
                // 创建红包
                if (mRedpack == null)
                {
                    mRedpack = MainGameMgr.Instance.mMainGame.CreatRedIcon(ParkID).transform;
                    // The icon starts at zero scale and hidden, and after 0.1 s it is shown,
                    // scaled up with an overshoot and given a creation effect.
                    mRedpack.transform.DOScale(Vector3.zero, 0f);
                    mRedpack.HideCanvasGroup();
                    Observable.Timer(TimeSpan.FromSeconds(0.1f)).Subscribe(_ =>
                    {
                        mRedpack.ShowCanvasGroup();
                        mRedpack.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutBack);
                        PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_BotanyCreat, mRedpack.position, duration:1f);
                    });
                }
            }
            else
            {
                // 创建植物
                if (mBotanyBase == null)
                {
                    mBotanyBase = MainGameMgr.Instance.mMainGame.CreatBotany(parkInfo.BotanyID, ParkID).GetComponent<BotanyBase>();
                    PlayCreatAni(mBotanyBase);
                }
                else
                {
                    // An existing plant is reused: it snaps to zero scale and pops back to full
                    // size after 0.1 s.
                    mBotanyBase.transform.DOScale(Vector3.zero, 0f);
                    Observable.Timer(TimeSpan.FromSeconds(0.1f)).Subscribe(_ =>
                    {
                        mBotanyBase.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutBack);
                    });
                }

                mBotanyBase.UpdateParkID(ParkID);
                BotanyID = parkInfo.BotanyID;
                SetBotanyAttackFull(MainGameMgr.Instance.mMainGame.GameAttackFullIsOpen.Value);
            }
        }
    }

    /// <summary>
    /// Repeated calls are harmless: opening adds the effect only when none exists, and closing
    /// recycles it only when one exists. Empty slots show no effect.
    /// </summary>
    public virtual void SetBotanyAttackFull(bool isopen)
    {
        if (BotanyID == 0)
            return;
        
        if (isopen)
        {
            if (mEffect_attackfull == null)
            {
                // The effect is placed at the slot's position, then raised by mEffectOffset.
                mEffect_attackfull = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_BotanyFullAttack, transform.position);
                mEffect_attackfull.position += mEffectOffset;
            }
        }
        else
        {
            if (mEffect_attackfull != null)
            {
                mEffect_attackfull.Recycle(PoolMgrName.PoolName);
                mEffect_attackfull = null;
            }
        }
    }

    /// <summary>
    /// Empty hook, called after UpdateBotanyState creates a new plant.
    /// </summary>
    public virtual void PlayCreatAni(BotanyBase mBotanyBase)
    {
        
    }
    
    /// <summary>
    /// Empty hook, called on the slot that has just become the dragged one.
    /// </summary>
    public virtual void BeChange()
    {
    }

    public virtual void NoBeChange()
    {
        // Assumes Mask is assigned. Runs for every slot not being dragged, and for all slots on
        // release.
        Mask.SetActive(false);

        if (mBotanyBase != null)
        {
            mBotanyBase.MBotanySpineContral.UpdateBotanyColor(true);
        }
    }

    /// <summary>
    /// Assumes a non-zero BotanyID means mBotanyBase exists; both are set together in
    /// UpdateBotanyState.
    /// </summary>
    public virtual void UpdateParkUIState(int botanyID)
    {
        if (BotanyID == 0)
            return; 
        if (BotanyID == botanyID)
            mBotanyBase.MBotanySpineContral.UpdateBotanyColor(true);
        else
            mBotanyBase.MBotanySpineContral.UpdateBotanyColor(false);
    }

    /// <summary>
    /// Resolves a drop. A null target, this slot itself or an object without a slot goes back to
    /// the start. An empty slot receives the plant. An equal id merges, and any other plant swaps
    /// places with this one.
    /// </summary>
    public virtual void UpdateData(GameObject upObj)
    {
        // 吸附的对象为自身或者为非显示UI对象
        if (upObj == null || upObj == gameObject || upObj.GetComponent<GameBotanyBase>() == null)
        {
            ReturnLogic();
            return;
        }

        GameBotanyBase targetComponent = upObj.GetComponent<GameBotanyBase>();
        
        // 吸附的对象为底座
        if (targetComponent.BotanyID == 0)
        {
            // Swapping with an empty slot's info moves the plant there and leaves this slot with
            // the target's former info.
            ChangePos(gameObject, upObj);
            return;
        }
    
        // 可以合成
        if (BotanyID == targetComponent.BotanyID)
        {
            UpBotany(gameObject, upObj);
            return;
        }
        
        ChangePos(gameObject, upObj);
    }

    /// <summary>
    /// Fallback for invalid drops and after recycling; hands control to EampBotany.Returen.
    /// </summary>
    public virtual void ReturnLogic()
    {
        Debug.LogError("回到起点");
        EampBotany.Instance.Returen();
    }

    /// <summary>
    /// Clears the source slot's stored info, shrinks its plant and raises the target's stored id by
    /// one. Two plants of id 4 become one of id 5, and the merge count for 5 goes up by 1. The old
    /// id is kept for the animation. With isInsetAni false the slots refresh at once; otherwise
    /// they refresh after the animation, with this slot's input blocked until then.
    /// </summary>
    public virtual void UpBotany(GameObject oneObj, GameObject towObj, bool isInsetAni = true)
    {
        ProfilerSample.BeginSample("UpBotany");

        GameBotanyBase oneComponent = oneObj.GetComponent<GameBotanyBase>();
        GameBotanyBase towComponent = towObj.GetComponent<GameBotanyBase>();

        int oldID = oneComponent.BotanyID;
        MapBotanyDataMgr.ParkInfo towInfo = MapBotanyDataMgr.Instance.GetInfo(towComponent.ParkID);

        MapBotanyDataMgr.Instance.UpdateInfo(oneComponent.ParkID, default);
        oneComponent.mBotanyBase.transform.DOScale(Vector3.zero, 0.1f);
        towInfo.BotanyID++;
        MapBotanyDataMgr.Instance.UpdateInfo(towComponent.ParkID, towInfo);
        GameData.Instance.UpdateBotanyMergeData(towInfo.BotanyID, GameData.Instance.GetBotanyMerges(towInfo.BotanyID) + 1);

        ProfilerSample.EndSample();
        if (!isInsetAni)
        {
            oneComponent.UpdateBotanyState();
            towComponent.UpdateBotanyState();
            EampBotany.Instance.CleanInfo();
            // 判断是否需要解锁
            MainGameMgr.Instance.mMainGame.SetUnlockBotanLv(towComponent.BotanyID, towComponent.transform.position);
        }
        else
        {
            mIsBanClick_drag = true;
            UpBotanyAni(oldID, oneComponent, towComponent, () =>
            {
                oneComponent.UpdateBotanyState();
                towComponent.UpdateBotanyState();
                mIsBanClick_drag = false;
                EampBotany.Instance.CleanInfo();
                // 判断是否需要解锁
                MainGameMgr.Instance.mMainGame.SetUnlockBotanLv(towComponent.BotanyID, towComponent.transform.position);
            });
        }
    }

    /// <summary>
    /// Both shared icons show the pre-merge sprite at the target. They spread 7.5 units left and
    /// right over 0.2 s and rejoin over 0.1 s. The second icon is then hidden, the first shows the
    /// next level's sprite, a merge effect plays and the target's plant is shown again before
    /// OnComplete runs.
    /// </summary>
    public virtual void UpBotanyAni(int oldbotanyid, GameBotanyBase base1, GameBotanyBase base2, Action OnComplete)
    {
        Vector3 merPos = base2.transform.position;
        //隐藏底图展示
        base2.mBotanyBase.transform.HideCanvasGroup();

        Sprite sprite = MainGameMgr.Instance.mMainGame.GetSprite_botanyAttack(oldbotanyid);
        
        UIExtension.SetImage(EampBotany.Instance.OneTrans.Icon, sprite);
        UIExtension.SetImage(EampBotany.Instance.TwoTrans.Icon, sprite);
        EampBotany.Instance.TwoTrans.mTrans.gameObject.SetActive(true);
        Vector3 one = merPos - new Vector3(7.5f, 0, 0);
        Vector3 two = merPos + new Vector3(7.5f, 0, 0);
        EampBotany.Instance.OneTrans.mTrans.position = merPos;
        EampBotany.Instance.TwoTrans.mTrans.position = merPos;
        EampBotany.Instance.OneTrans.mTrans.DOMove(one, 0.2f).SetEase(Ease.OutExpo);
        EampBotany.Instance.TwoTrans.mTrans.DOMove(two, 0.2f).SetEase(Ease.OutExpo).OnComplete(() =>
        {
            EampBotany.Instance.OneTrans.mTrans.DOMove(merPos, 0.1f);
            EampBotany.Instance.TwoTrans.mTrans.DOMove(merPos, 0.1f).OnComplete(() =>
            {
                EampBotany.Instance.TwoTrans.mTrans.gameObject.SetActive(false);
                UIExtension.SetImage(EampBotany.Instance.OneTrans.Icon, MainGameMgr.Instance.mMainGame.GetSprite_botanyAttack(oldbotanyid + 1));
                PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_hebing, merPos, duration:1f);
                base2.mBotanyBase.transform.ShowCanvasGroup();
                OnComplete?.Invoke();
            });
        });
    }
    
    /// <summary>
    /// Reads both slots' infos before writing either, so each slot receives the other's original
    /// entry. UpdateData uses the default false, so slots refresh at once. With true, ChangeAni
    /// gets both ids from before the refresh.
    /// </summary>
    public virtual void ChangePos(GameObject oneObj, GameObject twoObj, bool isPlayerAni = false)
    {
        Debug.LogError("交换位置");
        
        GameBotanyBase oneComponent = oneObj.GetComponent<GameBotanyBase>();
        GameBotanyBase towComponent = twoObj.GetComponent<GameBotanyBase>();

        MapBotanyDataMgr.ParkInfo oneInfo = MapBotanyDataMgr.Instance.GetInfo(oneComponent.ParkID);
        MapBotanyDataMgr.ParkInfo towInfo = MapBotanyDataMgr.Instance.GetInfo(towComponent.ParkID);

        MapBotanyDataMgr.Instance.UpdateInfo(oneComponent.ParkID, towInfo);
        MapBotanyDataMgr.Instance.UpdateInfo(towComponent.ParkID, oneInfo);

        if (!isPlayerAni)
        {
            oneComponent.UpdateBotanyState();
            towComponent.UpdateBotanyState();
            EampBotany.Instance.CleanInfo();
        }
        else
        {
            ChangeAni(oneComponent.BotanyID, towComponent.BotanyID, () =>
            {
                oneComponent.UpdateBotanyState();
                towComponent.UpdateBotanyState();
                EampBotany.Instance.CleanInfo();
            });
        }
    }

    /// <summary>
    /// The base version invokes the callback at once; overrides can animate first and then call
    /// OnComplete.
    /// </summary>
    public virtual void ChangeAni(int botanyid1, int botanyid2, Action OnComplete)
    {
        OnComplete?.Invoke();
    }
}
