using System;
using System.Collections.Generic;
using System.IO;
using BayatGames.SaveGamePro;
using Tool.Utils.Sign;
using Tool.Utils.Time;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The reward screens on a save whose first-run tutorial is done.
    /// </summary>
    public class RewardTests
    {
        /// <summary>
        /// Boots on a save past the tutorial (seeded, then changed by `local` and `seed`), closes the
        /// auto-merge guide every later launch shows and checks the main screen is on top.
        /// </summary>
        private static void Boot(Action<GameDataLocal> local = null, Action seed = null)
        {
            // Reset comes first so the saves written below are the ones the launch reads; Restart
            // in the shell tests passes true to keep a save folder instead.
            World.Reset();
            // EnterGames 1: not a first launch, so the server does not reset the vouchers.
            var data = new GameDataLocal { IsCompleteGuide = true, EnterGames = 1 };
            // local edits the record before it is written, so its changes are what the launch
            // loads.
            local?.Invoke(data);
            SaveGame.Save("GAME_DATA_LOCAL", data);
            // Runs after the local save and before Loading exists, so anything it saves is already
            // on disk when the game starts reading.
            seed?.Invoke();
            new GameObject("Loading").AddComponent<Loading>();
            // One second lets Loading finish and bring up the first panel before the top is
            // checked.
            PlayerLoop.Advance(1f);
            // The guide is closed only when it is on top, so a save that skips it boots the same
            // way.
            if (World.Top is Guidepanel_automerge_Freame)
            {
                World.Click("Main/CloseBtn");
            }
            Assert.IsType<MainPanel>(World.Top);
        }

        /// <summary>
        /// The stand-in server's state (logged in, balance, withdrawal history).
        /// </summary>
        private static void SeedServer(int balance, string history)
        {
            // history goes into the JSON array as written, so "" gives an empty history and
            // "0.3,0.4" gives two entries; SeedServer(5000, "0.3,0.4") writes
            // {"LoggedIn":true,"Balance":5000,"History":[0.3,0.4]}.
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "wechat_server.json"),
                "{\"LoggedIn\":true,\"Balance\":" + balance + ",\"History\":[" + history + "]}");
        }

        private static void SeedOnlineSeconds(int seconds)
        {
            // Dated now, so the seeded seconds belong to the current day's record.
            SaveGame.Save("GAME_DATA_ONLINE_TIME", new ReckonTime.OnLineTimeData { Day = DateTime.Now, Seconds = seconds });
        }

        /// <summary>
        /// The tip on screen, or null; it is taken away so the next one is seen fresh.
        /// </summary>
        private static string TakeTip()
        {
            // GameObject.Find only returns active objects, so a tip hidden by the last call reads
            // as null until the game shows it again.
            var tip = GameObject.Find("GameCanvas/TipShow/Text");
            if (tip == null || !tip.activeSelf)
            {
                return null;
            }
            // Hiding it is what lets the next call tell a new tip from an old one still on screen.
            tip.SetActive(false);
            return tip.GetComponent<Text>().text;
        }

        /// <summary>
        /// Lets the vouchers fly and count up.
        /// </summary>
        private static void Settle()
        {
            // Four seconds in 0.1 s steps gives the fly and count-up animations about 40 frames to
            // finish.
            PlayerLoop.Advance(4f, 0.1f);
        }

        private static int Vouchers
        {
            // Reads the live value, not the save, so it sees payments before anything is written.
            get { return GameData.Instance.GameVolume; }
        }

        [Fact]
        public void MainScreenPacketIsReadyAfterTwoMinutes()
        {
            Boot();
            World.Click("Main/OnLine/ClickBtn");
            // Before the two minutes are up the button only shows the tip, and no panel opens.
            Assert.Equal("红包正在准备中", TakeTip());
            Assert.IsType<MainPanel>(World.Top);

            // 120 s in half-second steps, about 240 frames, reaches the two-minute mark.
            PlayerLoop.Advance(120f, 0.5f);
            Assert.Equal("可领取", World.Text("Main/OnLine/TimeInfo"));
            World.Click("Main/OnLine/ClickBtn");
            World.Click("Main/OpenBtn");
            // The amount is random, so the shown number is parsed and the payment is checked
            // against it.
            int shown = int.Parse(World.Text("Main/RewardVolumeInfo").Replace("红包卷", ""));
            World.Click("Main/GetBtn");
            Settle();

            Assert.IsType<MainPanel>(World.Top);
            Assert.Equal(shown, Vouchers);
            // The day's count of main-screen packets goes down by one per claim, so it ends at 9
            // here.
            Assert.Equal(9, GameDataCall.Instance.DayDataCall.OnlineGetReward_main);
            // Claiming restarts the wait, so the button is back to its not-ready tip.
            World.Click("Main/OnLine/ClickBtn");
            Assert.Equal("红包正在准备中", TakeTip());
        }

        [Fact]
        public void TheDaysLastPacketRemovesTheWidget()
        {
            Boot(seed: () =>
            {
                // One packet left today, and 121 s online is already past the two-minute wait.
                SaveGame.Save("GAME_DATA_DAY", new GameData_Day { OnlineGetReward_main = 1 });
                SeedOnlineSeconds(121);
            });
            PlayerLoop.Advance(1f);
            World.Click("Main/OnLine/ClickBtn");
            World.Click("Main/OpenBtn");
            World.Click("Main/GetBtn");
            Settle();

            Assert.Equal(0, GameDataCall.Instance.DayDataCall.OnlineGetReward_main);
            // FindOnLine also lists inactive children, so null means the widget is gone from the
            // hierarchy, not just hidden.
            Assert.Null(FindOnLine());
        }

        private static GameObject FindOnLine()
        {
            var main = World.Top.transform.Find("Main");
            for (int i = 0; i < main.childCount; i++)
            {
                if (main.GetChild(i).name == "OnLine")
                {
                    return main.GetChild(i).gameObject;
                }
            }
            return null;
        }

        [Fact]
        public void OnlineTiersPayWhatTheWindowShows()
        {
            // 9 minutes online: the 5-minute tier is reached, the 10-minute one not yet.
            Boot(seed: () => SeedOnlineSeconds(9 * 60 + 40));
            // The tier widget is reached from the sign-in panel, which is why that panel is still
            // on top after the early click below.
            World.Click("Main/SigninBtn");
            PlayerLoop.Advance(1f);

            World.Click("Main/OnLine/ClickBtn");
            Assert.Equal("1000红包卷", World.Text("Main/DefaultRewardVolumeInfo"));
            World.Click("Main/VideoAddBtn");
            // The video triples the tier's default, from 1000 to 3000.
            Assert.Equal("3000红包卷", World.Text("Main/RewardVolumeInfo"));
            World.Click("Main/GetBtn");
            Settle();
            Assert.Equal(3000, Vouchers);
            Assert.Equal("已领取", World.Text("Main/OnLine/Icons/Tier1/Reward"));

            World.Click("Main/OnLine/ClickBtn");
            Assert.Equal("时间未到", TakeTip());
            Assert.IsType<SigninPanel>(World.Top);

            // 580 s seeded plus about 1 + 1 + 4 s of play is still under 600; 15 s more passes the
            // 10-minute mark.
            PlayerLoop.Advance(15f);
            World.Click("Main/OnLine/ClickBtn");
            // The free claim pays the default without a video: 3000 + 2000 = 5000.
            World.Click("Main/FreeGetBtn");
            Assert.Equal("2000红包卷", World.Text("Main/RewardVolumeInfo"));
            World.Click("Main/GetBtn");
            Settle();
            Assert.Equal(5000, Vouchers);
            Assert.Equal(2, GameDataCall.Instance.DayDataCall.OnLineGetRewards);

            // Closed, the panel no longer follows the clock.
            var online = World.Find("Main/OnLine").GetComponent<GameOnLine>();
            World.Click("Main/CloseBtn");
            // The value is read after closing, so it can be compared with the value 2 s later.
            int seconds = online.OnLineTime_S;
            PlayerLoop.Advance(2f);
            Assert.Equal(seconds, online.OnLineTime_S);
        }

        [Fact]
        public void SignInPaysTodaysCellOnceAndMovesOnNextDay()
        {
            // Signed yesterday (day 1 of the round): today is day 2.
            Boot(seed: () => SaveGame.Save("GALLARIO_PUBLICK_GAME_SigninInfo", new SignInfoData
            {
                mDic_Signin_state = new Dictionary<DateTime, bool> { { DateTime.Now.Date.AddDays(-1), true } }
            }));
            World.Click("Main/SigninBtn");

            // Day 1 was signed yesterday, so pressing it pays nothing.
            World.Click("Main/Days/Day1/ClickBtn");
            Settle();
            Assert.Equal(0, Vouchers);

            World.Click("Main/Days/Day2/ClickBtn");
            Settle();
            // Today's cell is day 2, which pays 2000.
            Assert.Equal(2000, Vouchers);
            Assert.True(SignInItemMgr.Instance.TodayIsHadSign.Value);

            // A second press today only shows the tip, and the total stays at 2000.
            World.Click("Main/Days/Day2/ClickBtn");
            Assert.Equal("今日已经签到", TakeTip());
            Settle();
            Assert.Equal(2000, Vouchers);
        }

        /// <summary>
        /// Spins once with the weighted roll fixed by a seed (the roll is the first random draw after
        /// the click), then lets the wheel stop.
        /// </summary>
        private static void Spin(int seed)
        {
            // Seeded right before the click; any other random draw in between would move the roll.
            UnityEngine.Random.InitState(seed);
            World.Click("Main/LotterClickBtn");
            PlayerLoop.Advance(4f, 0.1f);
        }

        [Fact]
        public void LotteryFreeSpinThenVideoPrizesPaidAsShown()
        {
            Boot();
            World.Click("Main/LotterBtn");
            // Taken before the spin so the gain can be compared with the shown number.
            int pools = GameData.Instance.Botanypools;

            // Seed 1 rolls 24 of 100: row 2, plants 5..9.
            Spin(1);
            Assert.IsType<Windows_3_botanyunlock>(World.Top);
            int shown = int.Parse(World.Text("Main/BotanyInfo").Replace("免费植物X", ""));
            World.Click("Main/GetBtn");
            Assert.Equal(pools + shown, GameData.Instance.Botanypools);
            // The free spin is used up, so the next press goes to the video branch.
            Assert.Equal(0, GameDataCall.Instance.LocalDataCall.FreeLotterys);

            // No free spin left: a video gives three, the wheel does not turn.
            World.Click("Main/LotterClickBtn");
            Assert.Equal("获取次数成功", TakeTip());
            Assert.IsType<LotteryPanel>(World.Top);
            Assert.Equal(3, GameDataCall.Instance.LocalDataCall.FreeLotterys);
            // VideoLotters at 10 shows 0 left, so one video watched shows 9.
            Assert.Equal("看视频剩余:9次", World.Text("Main/VideoRemainInfo"));

            // Seed 13 rolls 51: row 4, 红包5000, paid as 833.
            Spin(13);
            Assert.Equal("833红包卷", World.Text("Main/RewardVolumeInfo"));
            World.Click("Main/GetBtn");
            Settle();
            Assert.Equal(833, Vouchers);

            // Seed 11 rolls 47: row 3, one more free auto-merge.
            int autoMerge = GameDataCall.Instance.LocalDataCall.AutoMergeFreeRemains;
            Spin(11);
            World.Click("Main/Btn");
            // This prize keeps the lottery panel on top and adds one free auto-merge.
            Assert.Equal(autoMerge + 1, GameDataCall.Instance.LocalDataCall.AutoMergeFreeRemains);
            Assert.IsType<LotteryPanel>(World.Top);
        }

        [Fact]
        public void NoSpinLeftWhenTheDaysVideosAreUsed()
        {
            // With no free spins and all 10 of the day's videos used, the spin button must be off.
            Boot(local => local.FreeLotterys = 0,
                () => SaveGame.Save("GAME_DATA_DAY", new GameData_Day { VideoLotters = 10 }));
            World.Click("Main/LotterBtn");

            Assert.False(World.Find("Main/LotterClickBtn").GetComponent<Button>().interactable);
            Assert.Equal("看视频剩余:0次", World.Text("Main/VideoRemainInfo"));
        }

        [Fact]
        public void DoneTaskRewardTakenOnceByVideo()
        {
            Boot();
            World.Click("Main/RedTaskBtn");
            // Not done before the sign-in the task's button leads to.
            Assert.Equal(RedPanel_DataMgr.TaskCompleteState.NoComplete, GameData.Instance.GetRedPanelGetRewardInfo(1, TaskType.Sign));

            // The first row is "参与签到1次": its button leads to the sign-in.
            World.Click("Main/Task_Area/Item/Btn");
            World.Click("Main/Days/Day1/ClickBtn");
            // Closing the sign-in goes back to the task panel that opened it.
            World.Click("Main/CloseBtn");
            Settle();
            Assert.IsType<TaskPanel>(World.Top);
            Assert.Equal("<color=#7DE02D>(1/1)</color>", World.Text("Main/Task_Area/Item/CompleteInfo"));
            Assert.Equal(RedPanel_DataMgr.TaskCompleteState.Complete, GameData.Instance.GetRedPanelGetRewardInfo(1, TaskType.Sign));

            World.Click("Main/Task_Area/Item/Btn");
            Assert.Equal("10000红包卷", World.Text("Main/RewardVolumeInfo"));
            World.Click("Main/GetBtn");
            Settle();
            // 1000 from the day-1 sign-in plus the 10000 shown for the task.
            Assert.Equal(1000 + 10000, Vouchers);
            Assert.Equal(RedPanel_DataMgr.TaskCompleteState.HadGetReward, GameData.Instance.GetRedPanelGetRewardInfo(1, TaskType.Sign));
            Assert.Equal(5, GameDataCall.Instance.LocalDataCall.RedTask_slider);

            // A press after the reward was taken pays nothing and keeps the task panel.
            World.Click("Main/Task_Area/Item/Btn");
            Settle();
            Assert.IsType<TaskPanel>(World.Top);
            Assert.Equal(11000, Vouchers);
        }

        [Fact]
        public void AWinTaskIsDoneAfterItsTargetOfWinsAndLoggedUnderTheShownDay()
        {
            // Day 1's level task asks for 5 wins; TargetLevel is the level to play next, so 5 means
            // four wins.
            Boot(local => local.TargetLevel = 5);
            World.Click("Main/RedTaskBtn");
            Assert.NotEqual(RedPanel_DataMgr.TaskCompleteState.Complete, GameData.Instance.GetRedPanelGetRewardInfo(1, TaskType.GmaeWin));
            // Boot resets the world, so this run starts over with TargetLevel 6, which means five
            // wins.
            Boot(local => local.TargetLevel = 6);
            World.Click("Main/RedTaskBtn");
            Assert.Equal(RedPanel_DataMgr.TaskCompleteState.Complete, GameData.Instance.GetRedPanelGetRewardInfo(1, TaskType.GmaeWin));
            Assert.Contains(AndroidHost.Calls, c => c.Method == "umengOnEvent" && (string)c.Args[0] == "achieve_task1");
            // The event name must never be passed as null.
            Assert.DoesNotContain(AndroidHost.Calls, c => c.Method == "umengOnEvent" && c.Args[0] == null);
        }

        [Fact]
        public void ReachedMilestonePaysOnceOthersWait()
        {
            // Level 5 reaches the milestone at 5 but not the one at 10.
            Boot(local => local.BotanyUnlockLv = 5);
            World.Click("Main/MergeRewardBtn");
            var list = World.Find("Main/List");
            // The second row, milestone 10, is not yet claimable.
            Assert.False(list.GetChild(1).Find("Btn").GetComponent<Button>().interactable);

            World.Click("Main/List/BaseItem/Btn");
            World.Click("Main/VideoGetBtn");
            Settle();

            Assert.IsType<MergeRewardPanel>(World.Top);
            Assert.Equal(10000, Vouchers);
            Assert.Equal(ButtonState.GetReward, GameData.Instance.DataLocalDic.mDic_MergeData[5].State);
            Assert.Equal(ButtonState.NoComplete, GameData.Instance.DataLocalDic.mDic_MergeData[10].State);
            // False: the claimed row no longer takes a click.
            Assert.False(PointerInput.Click(list.GetChild(0).Find("Btn").gameObject));
        }

        [Fact]
        public void RewardEnvelopeChainPaysAndKeepsTheMainScreen()
        {
            Boot();
            World.Click("Main/RewardBtn");
            Assert.IsType<OpenRedPanel>(World.Top);
            World.Click("Main/OpenBtn");
            // Pressed, the envelope below keeps its guide hand hidden.
            PlayerLoop.Advance(2f);
            // The full path reaches the envelope underneath; the short "Main/..." paths go to the
            // panel on top.
            Assert.Equal(0f, World.Find("/GameCanvas/UIPanelCanvas/OpenRedPanel/Main/GuideHander").GetComponent<CanvasGroup>().alpha);
            World.Click("Main/VideoAddBtn");
            Assert.Equal("210000红包卷", World.Text("Main/RewardVolumeInfo"));
            World.Click("Main/GetBtn");
            Settle();

            Assert.IsType<MainPanel>(World.Top);
            Assert.Equal(210000, Vouchers);
            // The top bar shows the same total that was paid.
            Assert.Equal("210000", World.Text("Main/Fitobjs/TopBar/UserBtn/RedVolumeText"));
        }

        [Fact]
        public void WithdrawRefusedThenPaidOnceAndTierStaysWithdrawn()
        {
            Boot(local =>
            {
                local.GameRMB = 5000;
                local.BotanyUnlockLv = 10;
            }, () => SeedServer(5000, ""));
            World.Click("Main/Fitobjs/TopBar/WithdrawBtn");

            // 20 yuan is more than the balance of 5000 allows.
            World.Click("Main/Tiers/Tier20/ClickBtn");
            World.Click("Main/GetArea/WithdrawBtn");
            Assert.Equal("余额不足", TakeTip());
            // Tiers go in order, so tier 4 is refused while tier 3 is not withdrawn.
            World.Click("Main/Tiers/Tier04/ClickBtn");
            Assert.Equal("请先完成上一档次提现", TakeTip());

            World.Click("Main/Tiers/Tier03/ClickBtn");
            // Tier 3 needs 3000 of the 5000 held.
            Assert.Equal("3000", World.Text("Main/NeedVolumeText"));
            World.Click("Main/GetArea/WithdrawBtn");
            Assert.Equal("提现成功", TakeTip());
            // One entry, worth 0.3, in the server history.
            Assert.Equal(new List<float> { 0.3f }, WechatInfo.GetWithdrawHisotryInfo());
            // A withdrawn tier stays off.
            Assert.False(World.Find("Main/Tiers/Tier03/ClickBtn").GetComponent<Button>().interactable);

            PlayerLoop.Advance(2f);
            // Pressed again with the tier deselected: nothing more is paid or recorded.
            World.Click("Main/GetArea/WithdrawBtn");
            Assert.Equal("提现失败", TakeTip());
            Assert.Single(WechatInfo.GetWithdrawHisotryInfo());

            PlayerLoop.Advance(2f);
            // The next tier wants three video sign-ins first.
            World.Click("Main/Tiers/Tier04/ClickBtn");
            World.Click("Main/GetArea/WithdrawBtn");
            Assert.Equal("完成条件后可提现", TakeTip());
            Assert.Single(WechatInfo.GetWithdrawHisotryInfo());
        }

        [Fact]
        public void WithdrawSeesASignInConditionMetJustBeforeThePress()
        {
            Boot(local =>
            {
                local.GameRMB = 5000;
                // Four video sign-ins are seeded, and the press below adds one more before the
                // withdrawal is pressed.
                local.VideoSignIn_3 = 4;
            }, () => SeedServer(5000, "0.3,0.4"));
            World.Click("Main/Fitobjs/TopBar/WithdrawBtn");
            World.Click("Main/Tiers/Tier05/ClickBtn");
            World.Click("Main/Tiers/Tier05/ConditionArea/VideoBtn");
            World.Click("Main/GetArea/WithdrawBtn");
            Assert.Equal("提现成功", TakeTip());
        }

        [Fact]
        public void WithdrawConditionsCountUpOnceADay()
        {
            Boot(local =>
            {
                local.BotanyUnlockLv = 10;
                // 11 video sign-ins, so tier 20 shows (11/12).
                local.VideSignIns = 11;
            }, () => SeedServer(0, "0.3,0.4,0.5"));
            World.Click("Main/Fitobjs/TopBar/WithdrawBtn");
            // BotanyUnlockLv 10 meets tier 3's condition of 10.
            Assert.Contains("(10/10)", World.Text("Main/Tiers/Tier03/ConditionArea/InfoText"));
            // The percent text is optional.
            var view = new GameObject("Condition").AddComponent<Condition_03>();
            // With no percent text, the view must still update and report its condition complete.
            view.SliderValueText = null;
            PlayerLoop.Advance(0.1f);
            Assert.True(view.MIsComplete);

            World.Click("Main/Tiers/Tier10/ClickBtn");
            Assert.Contains("(0/30)", World.Text("Main/Tiers/Tier10/ConditionArea/InfoText"));
            World.Click("Main/Tiers/Tier10/ConditionArea/VideoBtn");
            Assert.Contains("(1/30)", World.Text("Main/Tiers/Tier10/ConditionArea/InfoText"));
            World.Click("Main/Tiers/Tier10/ConditionArea/VideoBtn");
            // One video sign-in per day: the second press is refused and the count stays at 1.
            Assert.Equal("今日已经签到", TakeTip());
            Assert.Contains("(1/30)", World.Text("Main/Tiers/Tier10/ConditionArea/InfoText"));
            Assert.Equal(1, GameDataCall.Instance.LocalDataCall.VideoSignIn_4);

            // The 12th video sign-in of the 20-yuan tier moves it on to the 500 levels.
            Assert.Equal("(11/12)", World.Text("Main/Tiers/Tier20/ConditionArea/SliderInfoText"));
            World.Click("Main/Tiers/Tier20/ConditionArea/VideoBtn");
            Assert.Equal("累计闯关500关可提现20元", World.Text("Main/Tiers/Tier20/ConditionArea/InfoText"));
            Assert.Equal("(0/500)", World.Text("Main/Tiers/Tier20/ConditionArea/SliderInfoText"));
        }

        [Fact]
        public void ShareBonusPanelsAndThePlantWindow()
        {
            // The plants hold fire, so no level ends (and opens its envelope) meanwhile; closing
            // the share-bonus panel lets them fire again, so that comes last.
            Boot(local => local.BotanyUnlockLv = 13, () =>
            {
                SaveGame.Save("GAME_DATA_MAP_BOTANY", new Dictionary<int, MapBotanyDataMgr.ParkInfo>
                {
                    { 1, new MapBotanyDataMgr.ParkInfo { BotanyID = 13 } },
                    { 2, new MapBotanyDataMgr.ParkInfo { BotanyID = 13 } },
                });
                GameBotanyContral.Instance.BotanyIsAllowAttack = false;
            });

            // Merging two 13s unlocks 14; from 13 on, a 1-in-100 roll (0 with seed 146) gives a
            // share-bonus plant.
            PointerInput.Drag(World.Find("/GameCanvas/Boxs/Park0").gameObject, World.Find("/GameCanvas/Boxs/Park1").gameObject);
            PlayerLoop.Advance(2f);
            Assert.IsType<Windows_UnlockBotany>(World.Top);
            // Seeded with the unlock window already up, just before the button that makes the
            // roll.
            UnityEngine.Random.InitState(146);
            World.Click("Main/GetBtn");
            Assert.IsType<UIFrame_ShareSystemWindowGet>(World.Top);
            Assert.Equal("当前拥有分红植物: 1", World.Text("Main/HaveInfo"));
            World.Click("Main/TipBtn");

            World.Click("Main/Fitobjs/CenterInfo/Skip");
            Assert.IsType<ShareExplainPanel>(World.Top);
            World.Click("Main/CloseBtn");
            World.Click("Main/Fitobjs/CenterInfo");
            Assert.IsType<ShareBonusPanel>(World.Top);
            Assert.Equal("1", World.Text("Main/PlayerInfo"));
            Assert.Equal("169", World.Text("Main/AllShareBonues"));
            World.Click("Main/WenhaoBtn/Wenhao1");
            Assert.IsType<ShareExplainPanel>(World.Top);
            World.Click("Main/CloseBtn");
            // True means the close button took the click.
            Assert.True(PointerInput.Click(World.Find("Main/Closebtn").gameObject));
            Assert.IsType<MainPanel>(World.Top);
        }

        [Fact]
        public void RedVoucherBaseFollowsTheVouchersHeld()
        {
            Boot();
            var red = MainGameMgr.Instance.mRedMain;
            // The vouchers of a fresh save fall in the section whose base is 600 to 999.
            Assert.InRange(red.GetGameVolume(), 600, 999);
            // Above every section: the highest section's range.
            GameData.Instance.GameVolume = 5000000;
            Assert.InRange(red.GetGameVolume(), 10, 19);
        }
    }
}
