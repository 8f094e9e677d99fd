/*
 * Drives the whole game through the World helpers: each test boots or resets a world, clicks and
 * drags by object path, advances the player loop, then checks the top panel, on-screen texts,
 * saved data and the calls recorded in AndroidHost. Restart keeps the save folder while statics go
 * back to their first values, so anything seen after it must have come from what the game
 * persisted. Every input helper lets time pass after the input, so the game has handled it before
 * the next assertion runs. The host call list is shared by HostCalls and FeedAdCalls, and
 * FeedAdCalls empties it.
 */
using System;
using System.IO;
using BayatGames.SaveGamePro;
using Tool.Utils.CountDown;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WeXin;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The shell around the board: the panel stack and exit prompt, player info and shares, the sound
    /// switches, the tutorials, ads and analytics, and the saves across launches.
    /// </summary>
    public class ShellTests
    {
        /// <summary>
        /// Quits and launches again on the same save folder.
        /// </summary>
        private static void Restart()
        {
            // Passing true keeps GAME_DATA_PATH but restores the player loop, the random seed and
            // every static field, so the next launch starts from the saved state alone.
            World.Reset(true);
            Launch();
        }

        private static void Launch()
        {
            // The same launch as World.Boot without its Reset: the Loading component starts the
            // game, and one second of play lets its start-up run.
            new GameObject("Loading").AddComponent<Loading>();
            PlayerLoop.Advance(1f);
        }

        /// <summary>
        /// A player who has finished the first-run tutorial (and, unless asked, the auto-merge guide).
        /// </summary>
        private static void BootReturning(bool autoMergeGuideDone = true)
        {
            World.Reset();
            // A local save with IsCompleteGuide set makes the launch behave as a later session, so
            // the first-run tutorial is not run.
            SaveGame.Save("GAME_DATA_LOCAL", new GameDataLocal { IsCompleteGuide = true });
            if (autoMergeGuideDone)
            {
                // The GAME_GUIDE pref at 1 keeps the auto-merge guide closed; leaving it unset is
                // how the auto-merge guide test gets that guide on top.
                PlayerPrefs.SetInt("GAME_GUIDE", 1);
            }
            Launch();
        }

        private static void Key(KeyCode key)
        {
            Input.PressKey(key);
            // Half a second after the press lets the game read the key in its frame loop before
            // the test looks.
            PlayerLoop.Advance(0.5f);
        }

        /// <summary>
        /// A tap anywhere on the screen.
        /// </summary>
        private static void Tap()
        {
            Input.PressKey(KeyCode.Mouse0);
            PlayerLoop.Advance(0.5f);
        }

        private static void Drag(int fromPark, int toPark)
        {
            // Both parks are found by absolute path under GameCanvas/Boxs, so the drag works
            // whatever panel is on top.
            PointerInput.Drag(World.Find("/GameCanvas/Boxs/Park" + fromPark).gameObject, World.Find("/GameCanvas/Boxs/Park" + toPark).gameObject);
            PlayerLoop.Advance(0.5f);
        }

        private static int HostCalls(string method, string arg = null)
        {
            // With arg null every call to the method counts; otherwise only calls whose argument
            // array contains arg exactly, so HostCalls("umengOnEvent", "guide") counts guide
            // events alone.
            return AndroidHost.Calls.FindAll(c => c.Method == method && (arg == null || Array.IndexOf(c.Args, arg) >= 0)).Count;
        }

        private static string UmengLog
        {
            // Tests search this text for tab-separated event name and count fields, as in
            // "\tguide\t6".
            get { return File.ReadAllText(Path.Combine(GameLoginfoMgr.LogFolder, "Umeng.txt")); }
        }

        [Fact]
        public void BackKeyPopsPanelsAndTheExitPromptQuitsOrCancels()
        {
            BootReturning();
            World.Click("Main/TipBtn");
            Assert.Equal("TipPanel", World.TopName);
            Assert.Equal("游戏说明", World.Text("Main/Tittle"));

            // The first Escape pops the tip panel back to main; on the main panel the same key
            // opens the exit prompt rather than quitting.
            Key(KeyCode.Escape);
            Assert.Equal("MainPanel", World.TopName);
            Key(KeyCode.Escape);
            Assert.Equal("ExitGamePanel", World.TopName);
            World.Click("Main/Btn_Cancel");
            Assert.Equal("MainPanel", World.TopName);
            Assert.False(Application.HasQuit);

            // Confirming the prompt is the only step in this test that sets Application.HasQuit;
            // cancelling left it false.
            Key(KeyCode.Escape);
            World.Click("Main/Btn_Continue");
            Assert.True(Application.HasQuit);
        }

        [Fact]
        public void PlayerInfoLogsInThroughWeChatAndShares()
        {
            BootReturning();
            World.Click("Main/Fitobjs/TopBar/UserBtn");
            Assert.Equal("PlayerInfoPanel", World.TopName);
            Assert.Equal("未授权", World.Text("Main/NameText"));
            Assert.Equal("未授权", World.Text("Main/IDText"));

            // Logging in replaces both placeholder texts: a name and an eight-character id that is
            // also stored as PlayerID.
            World.Click("Main/LoginWechatBtn");
            Assert.Equal("微信用户", World.Text("Main/NameText"));
            string id = World.Text("Main/IDText");
            Assert.Equal(8, id.Length);
            Assert.Equal(id, GameDataCall.Instance.LocalDataCall.PlayerID);
            // Logged in, the button hides; a tap that still reaches it only tells so.
            Assert.False(World.Find("Main/LoginWechatBtn").gameObject.activeSelf);
            World.Find("Main/LoginWechatBtn").GetComponent<Button>().onClick.Invoke();
            Assert.Equal("当前微信已经登陆", World.Text("/GameCanvas/TipShow/Text"));

            World.Click("Main/MShareBtns/WechatShareBtn");
            World.Click("Main/MShareBtns/WeChatShare_FriendCircleBtn");
            // Each share button adds one entry to WeChatContral.Shares; the first button shares
            // with ShareType 1, the moments button with 0.
            Assert.Equal(2, WeChatContral.Shares.Count);
            Assert.All(WeChatContral.Shares, s => Assert.Equal("http://www.share-game.example/index.html", s.Url));
            // Friends and moments get the same title and text.
            Assert.Equal(WeChatContral.Shares[0].Title + WeChatContral.Shares[0].Text, WeChatContral.Shares[1].Title + WeChatContral.Shares[1].Text);
            Assert.Equal(new[] { 1, 0 }, new[] { WeChatContral.Shares[0].ShareType, WeChatContral.Shares[1].ShareType });
            World.Click("Main/MShareBtns/QQShareBtn");
            // The QQ share goes out as one host call carrying the same url as the WeChat shares.
            Assert.Equal(1, HostCalls("ShareQQ", WeChatContral.Shares[0].Url));

            World.Click("Main/WithdrasPanelSkipBtn");
            Assert.Equal("WithdrawPanel", World.TopName);
        }

        [Fact]
        public void SoundAndMusicSwitchesFollowTheVolumeAndSurviveARestart()
        {
            BootReturning();
            Assert.True(AudioController.IsPlaying("bgm"));
            World.Click("Main/TipBtn");
            World.Click("Main/Switch_Music/ClickBtn");
            World.Click("Main/Switch_Sound/ClickBtn");
            // Each ClickBtn toggles its category volume between 1 and 0, separately for music and
            // sound.
            Assert.Equal(0f, AudioController.GetCategoryVolume("Music"));
            Assert.Equal(0f, AudioController.GetCategoryVolume("Sound"));

            // Both zero volumes come back from the save while bgm still plays, so switching music
            // off mutes it rather than stopping the track.
            Restart();
            Assert.Equal(0f, AudioController.GetCategoryVolume("Music"));
            Assert.Equal(0f, AudioController.GetCategoryVolume("Sound"));
            Assert.True(AudioController.IsPlaying("bgm"));
            // The switches start off, showing their off sprite, so one tap turns each on again.
            World.Click("Main/TipBtn");
            Assert.Equal("CloseSprite", World.Find("Main/Switch_Music/MImage").GetComponent<Image>().sprite.name);
            World.Click("Main/Switch_Music/ClickBtn");
            Assert.Equal(1f, AudioController.GetCategoryVolume("Music"));
            Assert.Equal(0f, AudioController.GetCategoryVolume("Sound"));
            World.Click("Main/Switch_Sound/ClickBtn");
            Assert.Equal(1f, AudioController.GetCategoryVolume("Sound"));
            Assert.True(GameData.Instance.GameMusic && GameData.Instance.GameSound);
        }

        [Fact]
        public void FirstRunTutorialRunsItsStepsOnceAndPaysTheStarterEnvelope()
        {
            World.Boot();
            Assert.Equal("勇士,\n动动手指,就能轻松赚钱", World.Text("/GameCanvas/UIPanelCanvas/GuidePanelAll/TextInfo"));
            // The first tap clears the greeting; the four purchases give the merge step its
            // plants.
            Tap();
            for (int i = 0; i < 4; i++)
            {
                World.Click("Main/BuyBotany/BuyBtn");
            }
            Assert.Equal("拖动相同的植物即可合成", World.Text("/GameCanvas/UIPanelCanvas/GuidePanelAll/TextInfo"));
            // The guide takes only this order: park 3 onto 2, 1 onto 0, then the two results 2
            // onto 0, giving MergeBotany 3.
            Drag(3, 2);
            Drag(1, 0);
            Drag(2, 0);
            Assert.Equal(3, GameDataCall.Instance.LocalDataCall.MergeBotany);
            Tap();
            // More than 350 of the 360 seconds left shows the auto-merge countdown began when the
            // merges finished.
            Assert.True(CountDownMgr.Instance.mCountDown.RemainTimeSeconds(CountDownType.AutoMerge, 360) > 350);

            Assert.Equal("RedPanel", World.TopName);
            Assert.Equal("新手红包", World.Text("Main/TextInfo"));
            int before = GameData.Instance.GameVolume;
            World.Click("Main/FreeGetBtn");
            World.Click("Main/GetBtn");
            // Six more seconds let the envelope payout run through and the envelope close.
            PlayerLoop.Advance(6f, 0.1f);
            Assert.Equal("MainPanel", World.TopName);
            Assert.True(GameData.Instance.GameVolume - before >= 50000);
            Assert.False(World.Game.IsRunGameStartGuide);
            // Six guide events reached the host, and the log holds a guide entry with the count 6.
            Assert.Equal(6, HostCalls("umengOnEvent", "guide"));
            Assert.Contains("\tguide\t6", UmengLog);

            // After relaunching, the guide overlay is not built and the envelope money, having
            // been saved, is still there.
            Restart();
            Assert.Null(GameObject.Find("GameCanvas/UIPanelCanvas/GuidePanelAll"));
            Assert.True(GameData.Instance.GameVolume >= 50000);
        }

        [Fact]
        public void ResumedTutorialSeesWhatWasDoneAndPaysTheStarterEnvelopeOnce()
        {
            World.Boot();
            Tap();
            for (int i = 0; i < 4; i++)
            {
                World.Click("Main/BuyBotany/BuyBtn");
            }
            // Quitting mid-tutorial checks that the next launch resumes at the merge step rather
            // than at the greeting.
            Restart();
            // A tap at once: the merge step waits for the parks, which get their ids a second after start.
            Tap();
            PlayerLoop.Advance(0.5f);
            Assert.Equal("拖动相同的植物即可合成", World.Text("/GameCanvas/UIPanelCanvas/GuidePanelAll/TextInfo"));
            Drag(3, 2);
            Drag(1, 0);
            Drag(2, 0);
            Tap();
            // The back key leaves the starter envelope unpaid; play goes on past four purchases and
            // three merges (auto-merge joins two new plants) without running the steps again.
            Key(KeyCode.Escape);
            // This count must not move through the purchases, auto-merges and envelope that
            // follow.
            int guideSteps = HostCalls("umengOnEvent", "guide");
            World.Click("Main/BuyBotany/BuyBtn");
            PlayerLoop.Advance(3f);
            World.Click("Main/BuyBotany/BuyBtn");
            PlayerLoop.Advance(3f);
            // The red envelope that comes up meanwhile is left too.
            Key(KeyCode.Escape);
            World.Click("Main/BuyBotany/BuyBtn");
            PlayerLoop.Advance(3f);
            Assert.Equal(4, GameDataCall.Instance.LocalDataCall.MergeBotany);
            Assert.Equal(guideSteps, HostCalls("umengOnEvent", "guide"));
            // The next launch offers the unpaid starter envelope again after two taps; a gain
            // between 50000 and 99999 shows it pays once, not twice.
            Restart();
            PlayerLoop.Advance(0.5f);
            int before = GameData.Instance.GameVolume;
            Tap();
            Tap();
            Assert.Equal("新手红包", World.Text("Main/TextInfo"));
            World.Click("Main/FreeGetBtn");
            World.Click("Main/GetBtn");
            PlayerLoop.Advance(6f, 0.1f);
            Assert.InRange(GameData.Instance.GameVolume - before, 50000, 99999);
            Restart();
            // Once paid, the tutorial is over for good: the guide overlay is not built again.
            Assert.Null(GameObject.Find("GameCanvas/UIPanelCanvas/GuidePanelAll"));
        }

        [Fact]
        public void TutorialBlocksTheMainButtonsTheBackKeyAndUnguidedMerges()
        {
            World.Boot();
            // The first step's overlay takes the first tap; from the second step on it lets touches through.
            Tap();
            string[] buttons =
            {
                "Main/SigninBtn", "Main/RedTaskBtn", "Main/LotterBtn", "Main/MergeRewardBtn", "Main/RewardBtn",
                "Main/TipBtn", "Main/AutoMergeBtn", "Main/FirePowerBtn", "Main/BuyBotany/AddBtn",
                "Main/Fitobjs/TopBar/UserBtn", "Main/Fitobjs/TopBar/WithdrawBtn",
            };
            // Each click is handled but opens nothing: MainPanel stays on top for every button
            // while the guide runs.
            foreach (string button in buttons)
            {
                World.Click(button);
                Assert.Equal("MainPanel", World.TopName);
            }
            // Escape is ignored as well, where a returning player would get the exit prompt.
            Key(KeyCode.Escape);
            Assert.Equal("MainPanel", World.TopName);

            for (int i = 0; i < 4; i++)
            {
                World.Click("Main/BuyBotany/BuyBtn");
            }
            // Only park 4 onto park 3 is allowed first, then 2 onto 1.
            Drag(0, 1);
            // Both drags are out of the guided order, so neither counts as a merge and MergeBotany
            // stays 0.
            Drag(3, 4);
            Assert.Equal(0, GameDataCall.Instance.LocalDataCall.MergeBotany);
            Drag(3, 2);
            Assert.Equal(1, GameDataCall.Instance.LocalDataCall.MergeBotany);
            // Buying is locked again once the four plants are bought.
            int pools = GameDataCall.Instance.LocalDataCall.BotanyPools;
            World.Click("Main/BuyBotany/BuyBtn");
            Assert.Equal(pools, GameDataCall.Instance.LocalDataCall.BotanyPools);
        }

        [Fact]
        public void AutoMergeGuideShowsWhileItsFlagSaysSoAndSkipGivesAMinute()
        {
            // Without GAME_GUIDE the auto-merge guide is the first panel; skipping it offers a
            // one-minute auto-merge.
            BootReturning(autoMergeGuideDone: false);
            Assert.Equal("Guidepanel_automeger", World.TopName);
            World.Click("Main/SkipBtn");
            Assert.Equal("自动合成 x1分钟", World.Text("Main/Info"));
            World.Click("Main/Btn");
            Assert.Equal("MainPanel", World.TopName);
            // A remain of 55 to 60 allows for the seconds of play advanced by the clicks since the
            // reward began.
            int remain = CountDownMgr.Instance.mCountDown.RemainTimeSeconds(CountDownType.AutoMerge, 60);
            Assert.InRange(remain, 55, 60);

            // With the flag set, the relaunch opens straight to MainPanel.
            PlayerPrefs.SetInt("GAME_GUIDE", 1);
            Restart();
            Assert.Equal("MainPanel", World.TopName);
            // The first run has the tutorial instead.
            World.Boot();
            Assert.Equal("MainPanel", World.TopName);
        }

        [Fact]
        public void RewardedVideoPaysOnlyWhenCompleteAndItsEventsReachHostAndLog()
        {
            BootReturning();
            int pools = GameDataCall.Instance.LocalDataCall.BotanyPools;
            World.Click("Main/BuyBotany/AddBtn");
            // VideoResult sets what the host reports back; onFail leaves the free-plant window on
            // top and pays nothing.
            AndroidHost.VideoResult = "onFail";
            World.Click("Main/MVideoTrans/mTrans/VideoBtn");
            Assert.Equal(1, HostCalls("ShowVideoAD", "zjzw_video"));
            Assert.Equal("Windows_GetFreeBotany", World.TopName);

            // onComplete moves on to the reward window, and claiming it adds 20 to BotanyPools.
            AndroidHost.VideoResult = "onComplete";
            World.Click("Main/MVideoTrans/mTrans/VideoBtn");
            Assert.Equal("Windows_3_botany", World.TopName);
            World.Click("Main/GetBtn");
            Assert.Equal(pools + 20, GameDataCall.Instance.LocalDataCall.BotanyPools);
            // One failed and one completed video yield exactly one plant_videop and one
            // plant_videou event, and the log shows plant_videop with count 1.
            Assert.Equal(1, HostCalls("umengOnEvent", "plant_videop"));
            Assert.Equal(1, HostCalls("umengOnEvent", "plant_videou"));
            Assert.Contains("\tplant_videop\t1", UmengLog);
        }

        [Fact]
        public void PopupsShowTheFeedAdWhileOnTop()
        {
            BootReturning();
            World.Click("Main/RewardBtn");
            // Each FeedAdCalls call empties the list, so each assertion sees only the calls since
            // the previous one.
            Assert.Equal(new[] { "ShowMessageAD" }, FeedAdCalls());
            // Covered by the second envelope, the first hides the ad and the second shows it; closed,
            // the second hides it and the first, on top again, shows it again.
            World.Click("Main/OpenBtn");
            Assert.Equal(new[] { "HideMessageAD", "ShowMessageAD" }, FeedAdCalls());
            World.Click("Main/CloseBtn");
            Assert.Equal(new[] { "HideMessageAD", "ShowMessageAD" }, FeedAdCalls());
        }

        /// <summary>
        /// The feed-ad calls since the last look, in order.
        /// </summary>
        private static string[] FeedAdCalls()
        {
            // All host calls are dropped, not only the ad ones, so HostCalls counts made
            // afterwards start from zero.
            var calls = AndroidHost.Calls.FindAll(c => c.Method.EndsWith("MessageAD")).ConvertAll(c => c.Method).ToArray();
            AndroidHost.Calls.Clear();
            return calls;
        }

        [Fact]
        public void ResumeInterstitialIsSkippedOnceAfterAShare()
        {
            BootReturning();
            var state = GameObject.Find("ListenGameRunState");
            // Sending OnApplicationPause true then false to ListenGameRunState plays the app going
            // to the background and coming back.
            Action pauseAndResume = () =>
            {
                state.SendMessage("OnApplicationPause", true);
                state.SendMessage("OnApplicationPause", false);
            };
            pauseAndResume();
            Assert.Equal(1, HostCalls("ShowInitAD", "game_awaken"));

            // A WeChat share makes only the next resume skip the game_awaken ad; the resume after
            // it shows the ad again.
            World.Game.Share_Wechat(true);
            pauseAndResume();
            Assert.Equal(1, HostCalls("ShowInitAD", "game_awaken"));
            pauseAndResume();
            Assert.Equal(2, HostCalls("ShowInitAD", "game_awaken"));
        }

        [Fact]
        public void InterstitialsAreGatedByLevelAndTheSplashByLaunch()
        {
            World.Boot();
            var ads = GameAdControl.Instance;
            // On a fresh first launch only one of the three requests reaches the host as
            // ShowInitAD, and no splash is shown.
            ads.ShowIntAd("level_win");
            ads.ShowIntAd("photo_win");
            ads.ShowIntAd("exit_game");
            Assert.Equal(0, HostCalls("ShowSplash"));
            Assert.Equal(1, HostCalls("ShowInitAD"));

            // With TargetLevel at InitKeyMgr.OpenLevel, the relaunch shows the splash and lets
            // both level_win and photo_win through.
            GameDataCall.Instance.LocalDataCall.TargetLevel = InitKeyMgr.OpenLevel;
            Restart();
            Assert.Equal(1, HostCalls("ShowSplash"));
            // Clearing here keeps the launch's own calls out of the interstitial count below.
            AndroidHost.Calls.Clear();
            ads = GameAdControl.Instance;
            ads.ShowIntAd("level_win");
            ads.ShowIntAd("photo_win");
            Assert.Equal(2, HostCalls("ShowInitAD"));
        }

        [Fact]
        public void ProgressIsKeptAcrossLaunches()
        {
            World.Boot();
            Assert.Equal(1, GameDataCall.Instance.LocalDataCall.EnterGames);
            Tap();
            World.Click("Main/BuyBotany/BuyBtn");
            GameData.Instance.Data_Day.OnLineGetRewards = 3;
            // The explicit save puts the changed daily count on disk before quitting.
            GameData.Instance.SaveAllLocalData();
            int pools = GameDataCall.Instance.LocalDataCall.BotanyPools;

            Restart();
            // EnterGames counts launches: 1 on the first boot, 2 after one restart.
            Assert.Equal(2, GameDataCall.Instance.LocalDataCall.EnterGames);
            Assert.Equal(pools, GameDataCall.Instance.LocalDataCall.BotanyPools);
            Assert.Equal(1, GameDataCall.Instance.LocalDataCall.BuyBotany);
            Assert.Equal(3, GameData.Instance.Data_Day.OnLineGetRewards);
        }

        [Fact]
        public void AYesterdaysDailyRecordIsReplacedAndTheLifetimeOneKept()
        {
            World.Boot();
            GameData.Instance.GameVolume = 1234;
            GameData.Instance.Data_Day.OnLineGetRewards = 3;
            // Backdating NowTime by a day makes the next launch treat the daily record as stale.
            GameData.Instance.Data_Day.NowTime = DateTime.Now.AddDays(-1);
            int days = GameData.Instance.Data_Local.GameDays;
            int taskIndex = GameDataCall.Instance.LocalDataCall.RedTask_Index;
            GameData.Instance.SaveAllLocalData();

            // The stale daily record is replaced, with rewards at 0 and today's date, while
            // GameDays and RedTask_Index each go up by one and the volume stays 1234.
            Restart();
            Assert.Equal(0, GameData.Instance.Data_Day.OnLineGetRewards);
            Assert.Equal(DateTime.Now.Date, GameData.Instance.Data_Day.NowTime.Date);
            Assert.Equal(days + 1, GameData.Instance.Data_Local.GameDays);
            Assert.Equal(taskIndex + 1, GameDataCall.Instance.LocalDataCall.RedTask_Index);
            Assert.Equal(1234, GameData.Instance.GameVolume);
            Assert.Equal(2, GameDataCall.Instance.LocalDataCall.EnterGames);
        }
    }
}
