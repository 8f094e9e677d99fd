/*
 * Drives the share-bonus panel. Start binds six labels to reactive values on
 * GameShareRedInfoSender, so each new value is written straight to its text. It then builds the
 * player list once and makes every question-mark button push the explanation panel. The list uses
 * the first child of ListParent both as the first row and as the template for the rest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using GameModule.ShareBonus;
using Random = UnityEngine.Random;

public class ShareBonusSystem_Main : MonoBehaviour
{
    [Header("关闭按钮")]
    public Button CloseBtn;
    [Header("全网昨日收益")]
    public Text AllYesterdayEarn;
    [Header("全网历史收益")]
    public Text AllHisotryEarn;
    [Header("今日全网收益")]
    public Text TodayAllEarn;
    [Header("今日产出")]
    public Text TodayCreat;
    [Header("全网分红超跑数")]
    public Text AllShareBonues;
    [Header("我拥有的超跑数")]
    public Text PlayerInfo;
    [Header("分红列表父物体")]
    public Transform ListParent;
    [Header("问号按钮")]
    public Button[] WenhaoBtn;
    [Header("滑动列表交替背景色")]
    public Color[] SliderColors;
    [Header("头像池子")]
    public Sprite[] Avatars;

    private void Start()
    {
        CloseBtn.onClick.AddListener(CloseBtnLogic);

        // The three earnings labels append 元 to the value, while the three counts are shown as
        // plain numbers.
        GameShareRedInfoSender.YesterdayAllEarn.Subscribe(value =>
        {
            AllYesterdayEarn.text = $"{value}元";
        });
        GameShareRedInfoSender.HistoryAllEarn.Subscribe(value =>
        {
            AllHisotryEarn.text = $"{value}元";
        });
        GameShareRedInfoSender.TodayAllEarn.Subscribe(Value =>
        {
            TodayAllEarn.text = $"{Value}元";
        });
        GameShareRedInfoSender.TodayCreatParts.Subscribe(value =>
        {
            TodayCreat.text = value.ToString();
        });
        GameShareRedInfoSender.AllShareParts.Subscribe(value =>
        {
            AllShareBonues.text = value.ToString();
        });
        GameShareRedInfoSender.PlayerShareBonus.Subscribe(value =>
        {
            PlayerInfo.text = value.ToString();
        });
        // The list is built once, after the subscriptions are in place.
        RefreshPanel();

        for (int i = 0; i < WenhaoBtn.Length; i++)
        {
            // The handler uses no loop variable, so every button opens the same panel and plays
            // the same sound.
            WenhaoBtn[i].onClick.AddListener(() =>
            {
                UIPanelManager.Instance.PushPanel(PanelType.ShareExplainPanel);
                AudioMgr.Instnace.PlayButton();
            });
        }
    }

    private void RefreshPanel()
    {
        List<ShareBonusPlayerInfo> players = GameShareRedInfoSender.Instance.GetShareList();
        // Child 0 must already exist, because it is filled with the first player and the remaining
        // rows are cloned from it.
        Transform ItemInstance = ListParent.GetChild(0);
        for (int i = 0; i < players.Count; i++)
        {
            Transform row = null;
            // With three players, row 0 is the template itself and rows 1 and 2 are clones added
            // under ListParent; with no players the template is left as it was.
            if (i != 0)
            {
                row = Instantiate(ItemInstance, ListParent);
            }
            else
            {
                row = ItemInstance;
            }
            // Each row expects child 2 for the ID, child 3 for the bonus, child 0 for the
            // background image and child 1 for the avatar.
            row.GetChild(2).GetText().text = players[i].ID.ToString();
            row.GetChild(3).GetText().text = players[i].ShareBonus.ToString();
            // Even indexes use SliderColors[0] and odd ones use SliderColors[1], so the array
            // needs two entries; for example, i = 3 gives colour 1.
            row.GetChild(0).GetImage().color = SliderColors[i % 2 == 0 ? 0 : 1];
            // A random avatar is picked each time the list is built, so it is not linked to the
            // player's ID.
            row.GetChild(1).SetTransfromImage(Avatars[Random.Range(0, Avatars.Length)]);
        }
    }

    private void CloseBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();
    }
}
