/*
 * Runs the first-play tutorial as a chain of steps. Each step sets the prompt text, moves the text
 * area and mask, and then waits for a tap or for a reactive game counter before calling the next
 * step. Step one waits for a tap. Step two waits until four plants are bought, step three walks
 * through three merges between parks 1 to 4, and step four waits for a tap. The last steps hide
 * the panel and open a red packet of 50000. Along the way, GuideClickParkid and GuideTargetParkid
 * on the main game are set to the hinted parks and reset to -1, and IsBanFunction is cleared while
 * the player acts and set again between steps.
 */
using DG.Tweening;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class GuidePanelAll : MonoBehaviour
{
    [Header("文本")]
    public Text TextInfo;
    [Header("按钮")]
    public Transform ContinueTrans;
    [Header("移动区域")]
    public Transform Area;
    [Header("Mask")]
    public Transform Mask;

    /// <summary>
    /// Created in Awake if missing. Guide2 turns off raycast blocking so input reaches the game
    /// beneath, and Guide4 turns it back on.
    /// </summary>
    private CanvasGroup mCanvasgroup;

    /// <summary>
    /// Action the next tap in Update runs. While it is null, taps do nothing and only a counter
    /// subscription moves the guide on.
    /// </summary>
    private Action BtnLogic;

    private void Awake()
    {
        mCanvasgroup = GetComponent<CanvasGroup>();
        if (mCanvasgroup == null)
        {
            mCanvasgroup = gameObject.AddComponent<CanvasGroup>();
        }
    }

    /// <summary>
    /// Each enable restarts at step one. The panel moves to last sibling so it draws above the
    /// other children of its parent.
    /// </summary>
    private void OnEnable()
    {
        //开启新手引导状态
        MainGameMgr.Instance.mMainGame.IsRunGameStartGuide = true;

        Guide1();
        transform.SetAsLastSibling();
    }

    private void Guide1()
    {
        UmengDisMgr.Instance.CountOnPeoples("guide", "1");
        // Places the text area low and centres the mask for the tap-to-continue step.
        Area.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -250);
        Mask.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        var text = "勇士,\n动动手指,就能轻松赚钱";
        Action btnLogic = () =>
        {
            Guide2();
        };

        SetPanelInfo(text, btnLogic);
    }

    private void Guide2()
    {
        UmengDisMgr.Instance.CountOnPeoples("guide", "2");
        MainGameMgr.Instance.mMainGame.IsBanFunction.Value = false;

        Area.GetComponent<RectTransform>().DOAnchorPosY(25, 0.2f);
        // Moves the mask 500 units up; with raycasts off, the buy button under it can be pressed.
        Mask.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 500);
        mCanvasgroup.blocksRaycasts = false;

        var text = "来不及解释了,\n总之先买几株植物吧!";
        SetPanelInfo(text, null);

        // The hand comes from the pool at the buy button's world position.
        Transform mhander = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Guide_hander, Main_panel.Instance.MGameModel.BuyBotany.position);

        //增加手指动画
        var hander = mhander.gameObject;

        // This CanvasGroup is destroyed when the buy step ends, before the hand goes back to the
        // pool.
        hander.AddComponent<CanvasGroup>();
        var handerStartPointV2 = hander.GetComponent<RectTransform>().anchoredPosition;
        // Example: a start of (100, 200) gives an end of (170, 150). The hand begins at the end
        // point and loops to the start and back, one second each way.
        var handerEndPointV2 = handerStartPointV2 + new Vector2(70, -50);
        hander.GetComponent<RectTransform>().anchoredPosition = handerEndPointV2;

        var moveTime = 1;
        var seq = DOTween.Sequence();

        seq.Append(hander.GetComponent<RectTransform>().DOAnchorPos(handerStartPointV2, moveTime));
        seq.Append(hander.GetComponent<RectTransform>().DOAnchorPos(handerEndPointV2, moveTime));
        seq.SetLoops(-1);

        // Both guide ids are 20 for the buy step and reset to -1 when it ends.
        MainGameMgr.Instance.mMainGame.GuideClickParkid = 20;
        MainGameMgr.Instance.mMainGame.GuideTargetParkid = 20;

        // The subscription stays alive until this object is destroyed, so the flag is what stops
        // later counts from repeating the transition.
        bool isBuyDone = false;
        MainGameMgr.Instance.mMainGame.BuyBotanysInfo.Subscribe(value =>
        {
            // Moves on once four plants are bought (a resumed save may be past four), only once; -1
            // clears the forced target.
            if (value >= 4 && !isBuyDone)
            {
                isBuyDone = true;
                MainGameMgr.Instance.mMainGame.GuideClickParkid = -1;
                MainGameMgr.Instance.mMainGame.GuideTargetParkid = -1;

                // The loop is killed before the hand returns to the pool, so it no longer drives a
                // pooled object.
                seq.Pause().Kill();
                Destroy(hander.GetComponent<CanvasGroup>());
                PoolMgrExtension.Recycle(mhander, PoolMgrName.PoolName);

                MainGameMgr.Instance.mMainGame.IsBanFunction.Value = true;
                Guide3();
            }

        }).AddTo(this);
    }

    private void Guide3()
    {
        // The parks get their ids a second after start (BoxsSetting); the step waits for them.
        if (GameBotanyContral.Instance.GetParkInfo(4) == null)
        {
            // Each retry is a new 0.1 second timer tied to this object, so the polling stops if
            // the object is destroyed.
            Observable.Timer(TimeSpan.FromSeconds(0.1f)).Subscribe(_ => Guide3()).AddTo(this);
            return;
        }
        UmengDisMgr.Instance.CountOnPeoples("guide", "3");
        Mask.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        var text = "拖动相同的植物即可合成";
        SetPanelInfo(text, null);

        var parkinfo1 = GameBotanyContral.Instance.GetParkInfo(1);
        var parkinfo2 = GameBotanyContral.Instance.GetParkInfo(2);
        var parkinfo3 = GameBotanyContral.Instance.GetParkInfo(3);
        var parkinfo4 = GameBotanyContral.Instance.GetParkInfo(4);

        Transform mhander = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Guide_hander, parkinfo1.transform.position);
        // Added only when absent, because every GetSeq loop fades through this CanvasGroup.
        if (mhander.GetComponent<CanvasGroup>()==null)
        {
            mhander.gameObject.AddComponent<CanvasGroup>();
        }
        var moveTime = 1;
        // All three hint loops are built at once: park 4 to 3, then 2 to 1, then 3 to 1. The
        // second and third stay paused until the merge count reaches them.
        var mseq1 = GetSeq(parkinfo4.transform, parkinfo3.transform, mhander, moveTime);
        var mseq2 = GetSeq(parkinfo2.transform, parkinfo1.transform, mhander, moveTime);
        var mseq3 = GetSeq(parkinfo3.transform, parkinfo1.transform, mhander, moveTime);

        mseq2.Pause();
        mseq3.Pause();

        // Puts the hand on park 4, the start of the first loop.
        mhander.position = parkinfo4.transform.position;

        MainGameMgr.Instance.mMainGame.GuideClickParkid = 4;
        MainGameMgr.Instance.mMainGame.GuideTargetParkid = 3;

        // Each merge count kills the current hint, starts the next and moves the allowed click and
        // target slots; a count of three or more (a resumed save may be past three) ends the step
        // once.
        bool isMergeDone = false;
        MainGameMgr.Instance.mMainGame.MergeBotanyInfo.Subscribe(value =>
        {
            switch (value)
            {
                case 1:
                    {
                        mseq1.Kill();
                        mseq2.Play();
                        mhander.position = parkinfo2.transform.position;
                        MainGameMgr.Instance.mMainGame.GuideClickParkid = 2;
                        MainGameMgr.Instance.mMainGame.GuideTargetParkid = 1;
                    }
                    break;
                case 2:
                    {
                        mseq2.Kill();
                        mseq3.Play();
                        mhander.position = parkinfo3.transform.position;
                        MainGameMgr.Instance.mMainGame.GuideClickParkid = 3;
                        MainGameMgr.Instance.mMainGame.GuideTargetParkid = 1;
                    }
                    break;
                // A count of 0, or any count after the step has ended, matches no case and does
                // nothing.
                case int merges when merges >= 3 && !isMergeDone:
                    {
                        isMergeDone = true;
                        mseq3.Kill();
                        PoolMgrExtension.Recycle(mhander, PoolMgrName.PoolName);
                        Guide4();
                        
                        MainGameMgr.Instance.mMainGame.GuideClickParkid = -1;
                        MainGameMgr.Instance.mMainGame.GuideTargetParkid = -1;
                    }
                    break;
            }

        }).AddTo(this);
    }

    /// <summary>
    /// Builds an endless hint loop: fade in over 0.2 s, move to endPoint in moveTime seconds, fade
    /// out over 0.2 s, then return unseen to startPoint. With moveTime 1, one cycle takes 2.4 s.
    /// The hand needs a CanvasGroup, and the caller places it at startPoint.
    /// </summary>
    private Sequence GetSeq(Transform startPoint,Transform endPoint,Transform mhander,float moveTime)
    {
        var seq = DOTween.Sequence();
        seq.Append(mhander.GetComponent<CanvasGroup>().DOFade(1, 0.2f));
        seq.Append(mhander.DOMove(endPoint.position, moveTime));
        seq.Append(mhander.GetComponent<CanvasGroup>().DOFade(0, 0.2f));
        seq.Append(mhander.DOMove(startPoint.position, moveTime));
        seq.SetLoops(-1);
        return seq;
    }

    private void Guide4()
    {
        UmengDisMgr.Instance.CountOnPeoples("guide", "4");
        // Raycasts are blocked again so the tap prompt catches input.
        mCanvasgroup.blocksRaycasts = true;

        Area.GetComponent<RectTransform>().DOAnchorPosY(400, 0.2f);
        Mask.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        var text = "已经帮你开启自动合成,\n解锁更多植物获得更多奖励!";
        ContinueTrans.ShowCanvasGroup();

        Action btnLogic = () =>
        {
            Guide5();
            // Guide5 runs Guide6 at once, so the red packet opens before this countdown starts.
            // The 360 uses the same unit as the 60 given for one minute in GuidePanelAutomerge.
            Tool.Utils.CountDown.CountDownMgr.Instance.mCountDown.Active(Tool.Utils.CountDown.CountDownType.AutoMerge, 360);
        };

        SetPanelInfo(text, btnLogic);
    }

    private void Guide5()
    {
        UmengDisMgr.Instance.CountOnPeoples("guide", "5");
        // The panel is hidden, not destroyed, because it still owns the final purchase
        // subscription.
        transform.HideCanvasGroup();
        Guide6();
    }

    private void Guide6()
    {
        UmengDisMgr.Instance.CountOnPeoples("guide", "6");
        MainGameMgr.Instance.mMainGame.IsBanFunction.Value = false;
        MainGameMgr.Instance.mMainGame.IsRunGameStartGuide = false;
        // The callback ignores its parameter. It pops the top panel, adds 50000 through
        // AddGameVolume and points a new looping hand at the buy button.
        MainGameMgr.Instance.mMainGame.OpenRed_2_3(null, null, 50000, 0, false, false, false, false, true, "新手红包", type =>
        {
            UIPanelManager.Instance.PopPanel();

            MainGameMgr.Instance.mMainGame.AddGameVolume(50000, null);

            Transform mhander = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Guide_hander, Main_panel.Instance.MGameModel.BuyBotany.position);

            //增加手指动画
            var hander = mhander.gameObject;

            hander.AddComponent<CanvasGroup>();
            // The hand may come back from the pool with the fade the merge step's killed loop left.
            hander.GetComponent<CanvasGroup>().alpha = 1;
            var handerStartPointV2 = hander.GetComponent<RectTransform>().anchoredPosition;
            var handerEndPointV2 = handerStartPointV2 + new Vector2(70, -50);
            hander.GetComponent<RectTransform>().anchoredPosition = handerEndPointV2;

            var moveTime = 1;
            var seq = DOTween.Sequence();

            seq.Append(hander.GetComponent<RectTransform>().DOAnchorPos(handerStartPointV2, moveTime));
            seq.Append(hander.GetComponent<RectTransform>().DOAnchorPos(handerEndPointV2, moveTime));
            seq.SetLoops(-1);

            // The first-entry flag is cleared and data saved as soon as the callback runs, not
            // after the purchase that follows.
            Loading.IsFristEnterGame = false;
            GameData.Instance.SaveAllLocalData();
            // Baseline for the last wait. Example: with 4 bought, only the value 5 matches; it
            // kills the loop, recycles the hand and destroys this object, which ends every
            // subscription added with AddTo.
            int hadBuy = MainGameMgr.Instance.mMainGame.BuyBotanysInfo.Value;
            MainGameMgr.Instance.mMainGame.BuyBotanysInfo.Subscribe(value =>
            {
                if (value == hadBuy + 1)
                {
                    seq.Kill();
                    PoolMgrExtension.Recycle(mhander, PoolMgrName.PoolName);
                    Destroy(gameObject);
                }

            }).AddTo(this);

        });

    }

    private void Update()
    {
        // Any left click or tap, not just the continue button, advances the step; the action is
        // cleared before it runs, so it runs once and a step it reaches at once keeps its own.
        if (Input.GetKeyDown(KeyCode.Mouse0) && BtnLogic !=null)
        {
            Action btnLogic = BtnLogic;
            BtnLogic = null;
            btnLogic.Invoke();
        }
    }

    /// <summary>
    /// Stores the action for the next tap and shows the prompt. A null action hides the continue
    /// button.
    /// </summary>
    private void SetPanelInfo(string dir,Action btnLogic)
    {
        BtnLogic = btnLogic;
        TextInfo.text = dir;
        if (btnLogic == null)
        {
            ContinueTrans.HideCanvasGroup();
        }
        else
        {
            ContinueTrans.ShowCanvasGroup();
        }
    }
}
