/*
 * Seeds a sign-in save whose start lies some days back with its first days marked signed, then
 * builds SignIn from it to check when a skip-mode round ends and which days it reports as missed.
 * Each seed calls World.Reset first, so every SignIn reads only its own save.
 */
using System;
using System.Collections.Generic;
using BayatGames.SaveGamePro;
using Tool.Utils;
using Tool.Utils.Sign;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The sign-in calendar (Tool/Utils/Sign/SignIn.cs) on a save that started some days ago.
    /// </summary>
    public class SignInTests
    {
        private static SignIn StartedDaysAgo(int days, int signedDays)
        {
            World.Reset();
            // The start is midnight that many days back, so with 6 today is day 7 of the round.
            var start = DateTime.Now.Date.AddDays(-days);
            var data = new SignInfoData { IsSetedStartTime = true, StartTime = start, mDic_Signin_state = new Dictionary<DateTime, bool>() };
            for (int i = 0; i < signedDays; i++)
            {
                data.mDic_Signin_state.Add(start.AddDays(i), true);
            }
            SaveGame.Save("GALLARIO_PUBLICK_GAME_SigninInfo", data);
            return new SignIn(true);
        }

        [Fact]
        public void SkipModeRoundEndsOnlyAfterAWholeRound()
        {
            // Three days in, all signed, is mid-round; seven days back with seven signed completes
            // a round.
            Assert.False(StartedDaysAgo(3, 3).IsEndSignIn(SignInType.Skip));
            Assert.True(StartedDaysAgo(7, 7).IsEndSignIn(SignInType.Skip));
        }

        [Fact]
        public void LastDayOfARoundReportsOnlyTheDaysReallyMissed()
        {
            // Today is day 7 of the first round, the six days before it signed.
            var signIn = StartedDaysAgo(6, 6);
            var info = signIn.GetSignInfo_Skip(out List<int> missed);
            Assert.Equal(7, info.SigninIndex);
            Assert.Empty(missed);

            var skipped = StartedDaysAgo(6, 2);
            skipped.GetSignInfo_Skip(out missed);
            // With only two of six past days signed, days 3 to 6 come back as missed; today, day
            // 7, is not among them.
            Assert.Equal(new List<int> { 3, 4, 5, 6 }, missed);
        }
    }
}
