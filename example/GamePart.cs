// The game part: starts PointGame and plays what the game's controllers do, calling the countdown
// each frame as Unity would.
using System;
using System.Threading;
using QFramework.PointGame;

namespace Example
{
    public static class GamePart
    {
        /// <summary>
        /// Each simulated frame sleeps this long before ticking the countdown, so the second game's
        /// 12000 / 100 = 120 frames span about 12 seconds of real time.
        /// </summary>
        private const int FrameMilliseconds = 100;

        public static void Run()
        {
            var game = PointGame.Interface;
            var model = game.GetModel<IGameModel>();
            var countDown = game.GetSystem<ICountDownSystem>();
            Console.WriteLine("loaded: BestScore=" + model.BestScore.Value + " Life=" + model.Life.Value + " Gold=" +
                              model.Gold.Value);
            int ends = 0;
            // The handler is registered once before both games, so ends counts end events across
            // the whole run and is printed at the end.
            game.RegisterEvent<OnCountDownEndEvent>(e =>
            {
                ends++;
                Console.WriteLine("OnCountDownEndEvent arrived (" + ends + ")");
            });

            Console.WriteLine("== Game 1: 12 kills, then passed");
            StartGame(game, model);
            for (int kill = 0; kill < 12; kill++)
            {
                model.KillCount.Value++;
                // Starting from the zeros StartGame sets, twelve passes add 120 to Score and 12 to
                // KillCount through this loop.
                model.Score.Value += 10;
                model.Gold.Value++;
                Frame(countDown);
                Console.WriteLine("kill " + model.KillCount.Value + ", remaining: " + countDown.CurrentRemainSeconds + " s");
            }

            game.SendEvent<GamePassEvent>();
            Console.WriteLine("passed: Score=" + model.Score.Value + " BestScore=" + model.BestScore.Value + " Gold=" +
                              model.Gold.Value);

            Console.WriteLine("== Game 2: left to run out");
            StartGame(game, model);
            // Starting at int.MinValue makes the first frame print; after that a line appears only
            // when the whole-second value changes.
            int lastShown = int.MinValue;
            for (int frame = 0; frame < 12000 / FrameMilliseconds; frame++)
            {
                Frame(countDown);
                if (countDown.CurrentRemainSeconds != lastShown)
                {
                    lastShown = countDown.CurrentRemainSeconds;
                    Console.WriteLine("remaining: " + lastShown + " s");
                }
            }

            Console.WriteLine("end events: " + ends);
        }

        private static void StartGame(PointGame game, IGameModel model)
        {
            // KillCount and Score are reset before GameStartEvent is sent, but Gold is not, so
            // gold carries over from the first game into the second.
            model.KillCount.Value = 0;
            model.Score.Value = 0;
            game.SendEvent<GameStartEvent>();
            Console.WriteLine("started, remaining: " + game.GetSystem<ICountDownSystem>().CurrentRemainSeconds + " s");
        }

        private static void Frame(ICountDownSystem countDown)
        {
            // Sleeping before Update lets real time pass between ticks, as it would between Unity
            // frames.
            Thread.Sleep(FrameMilliseconds);
            countDown.Update();
        }
    }
}
