/*
 * Tests the point game across restarts: saved values reload, the ten-second countdown ends once, a
 * passing score can become the saved best, and an achievement unlocks once. Launch clears the
 * cached architecture, so each call builds a fresh game while earlier instances keep working for
 * whoever holds them.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using QFramework;
using QFramework.PointGame;
using Xunit;

namespace Tests
{
    public class PointGameTests
    {
        /// <summary>
        /// Launches the program anew: the next PointGame.Interface builds PointGame again, as a
        /// restarted program would.
        /// </summary>
        private static PointGame Launch()
        {
            // Clearing the private static instance leaves Interface nothing cached, so it has to
            // build a new game.
            typeof(Architecture<PointGame>).GetField("mArchitecture", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, null);
            return PointGame.Interface;
        }

        [Fact]
        public void StartsWithDefaultsAndLoadsWhatWasSavedAfterARestart()
        {
            // Without the saved file the first launch shows the defaults: best 0, three lives, no
            // gold.
            File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));

            var model = Launch().GetModel<IGameModel>();
            Assert.Equal(new[] { 0, 3, 0 }, new[] { model.BestScore.Value, model.Life.Value, model.Gold.Value });
            model.BestScore.Value = 40;
            model.Life.Value = 1;
            model.Gold.Value = 9;
            model.Score.Value = 15;

            var restarted = Launch().GetModel<IGameModel>();
            // Best, life and gold reload, but score comes back 0, so the current score is not
            // carried over.
            Assert.Equal(new[] { 40, 1, 9, 0 },
                new[] { restarted.BestScore.Value, restarted.Life.Value, restarted.Gold.Value, restarted.Score.Value });
        }

        [Fact]
        public void CountdownEndsOnceAfterTenSecondsUnlessTheGameIsPassed()
        {
            int ends = 0;
            int passedEnds = 0;
            // These are two separate games, each with its own events and countdown.
            var ending = Launch();
            var passed = Launch();
            ending.RegisterEvent<OnCountDownEndEvent>(e => ends++);
            passed.RegisterEvent<OnCountDownEndEvent>(e => passedEnds++);
            var clock = ending.GetSystem<ICountDownSystem>();
            var passedClock = passed.GetSystem<ICountDownSystem>();

            ending.SendEvent<GameStartEvent>();
            passed.SendEvent<GameStartEvent>();
            passed.SendEvent<GamePassEvent>();
            Assert.Equal(10, clock.CurrentRemainSeconds);
            // After 1.1 s one whole second has gone, so the count reads 10 - 1 = 9 and nothing has
            // ended yet.
            Thread.Sleep(1100);
            clock.Update();
            Assert.Equal(9, clock.CurrentRemainSeconds);
            Assert.Equal(0, ends);

            // About 10.2 s have passed in total; two updates past the deadline still end only
            // once, and the passed game never ends.
            Thread.Sleep(9100);
            clock.Update();
            clock.Update();
            passedClock.Update();
            Assert.Equal(1, ends);
            Assert.Equal(0, passedEnds);
        }

        [Fact]
        public void APassedScoreAboveTheBestBecomesTheSavedBest()
        {
            var game = Launch();
            var model = game.GetModel<IGameModel>();
            model.BestScore.Value = 50;

            model.Score.Value = 80;
            // 80 beats 50 and becomes the best; the later pass with 30 leaves it, and the saved
            // BestScore key holds 80.
            game.SendEvent<GamePassEvent>();
            Assert.Equal(80, model.BestScore.Value);
            model.Score.Value = 30;
            game.SendEvent<GamePassEvent>();

            Assert.Equal(80, model.BestScore.Value);
            Assert.Equal(80, new PlayerPrefsStorage().LoadInt("BestScore"));
        }

        [Fact]
        public void AnAchievementUnlocksOnceWhenItsCheckHolds()
        {
            var game = Launch();
            var model = game.GetModel<IGameModel>();
            model.BestScore.Value = 0;
            model.Gold.Value = 0;
            // At nine kills nothing prints; at ten, two passes print the unlock line only once.
            model.KillCount.Value = 9;

            using (var console = new ConsoleCapture())
            {
                game.SendEvent<GamePassEvent>();
                Assert.Empty(console.Text);

                model.KillCount.Value = 10;
                game.SendEvent<GamePassEvent>();
                game.SendEvent<GamePassEvent>();
                Assert.Equal("解锁成就: 击杀 10 个敌人" + Environment.NewLine, console.Text);
            }
        }
    }
}
