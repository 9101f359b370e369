/*
 * Holds two systems that react to game events. AchievementSystem keeps three achievements whose
 * conditions read live values from the game model, and it re-checks them after each GamePassEvent.
 * CountDownSystem starts a 10-second clock on GameStartEvent and stops it on GamePassEvent. When
 * the clock runs out during Update, it sends OnCountDownEndEvent once.
 */
using System;
using System.Collections.Generic;
using QFramework;
using UnityEngine;

namespace QFramework.PointGame
{
    public class AchievementItem
    {
        
        // 成就名称
        public string Name { get; set; }
        
        // 检查是否完成的 Lambda 表达式函数
        public Func<bool> CheckComplete { get; set; }
        
        // 成就是否已解除锁定的状态
        public bool Unlocked { get; set; }
    }
    public interface IAchievementSystem : ISystem
    {
    }

    public class AchievementSystem : AbstractSystem, IAchievementSystem
    {
        /// <summary>
        /// Items are checked in the order they were added, and none are ever removed.
        /// </summary>
        private readonly List<AchievementItem> mItems = new List<AchievementItem>();

        /// <summary>
        /// Runs after ScoreSystem's handler, so a pass that sets a new BestScore counts at once.
        /// </summary>
        protected override void OnInit()
        {
            var gameModel = this.GetModel<IGameModel>();

            // Each condition captures gameModel and reads its current value when called, not the
            // value at registration.
            mItems.Add(new AchievementItem()
            {
                Name = "击杀 10 个敌人",
                CheckComplete = () => gameModel.KillCount.Value >= 10
            });
            // The comparison is strict, so a BestScore of exactly 100 does not unlock this one.
            mItems.Add(new AchievementItem()
            {
                Name = "最高分超过 100",
                CheckComplete = () => gameModel.BestScore.Value > 100
            });
            mItems.Add(new AchievementItem()
            {
                Name = "拥有 50 金币",
                CheckComplete = () => gameModel.Gold.Value >= 50
            });

            this.RegisterEvent<GamePassEvent>(e =>
            {
                foreach (var achievementItem in mItems)
                {
                    // Unlocked is tested first, so an item already unlocked is skipped and never
                    // logged again.
                    if (!achievementItem.Unlocked && achievementItem.CheckComplete())
                    {
                        achievementItem.Unlocked = true;
                        Debug.Log("解锁成就: " + achievementItem.Name);
                    }
                }
            });
        }
    }

    public class CountDownSystem : AbstractSystem , ICountDownSystem
    {
        /// <summary>
        /// Update does nothing until GameStartEvent sets this flag.
        /// </summary>
        private bool mStarted = false;
        protected override void OnInit()
        {
            this.RegisterEvent<GameStartEvent>(e =>
            {
                mStarted = true;
                mGameStartTime = DateTime.Now;
            });
            
            this.RegisterEvent<GamePassEvent>(e =>
            {
                mStarted = false;
            });
        }
        
        /// <summary>
        /// Only GameStartEvent sets this, so the remaining seconds are meaningful only after a
        /// start.
        /// </summary>
        private DateTime mGameStartTime { get; set; }

        public int CurrentRemainSeconds
        {
            get
            {
                // Whole seconds are truncated: 3.7 s elapsed gives 10 - 3 = 7. It is not clamped,
                // so it can go below zero.
                return 10 - (int)(DateTime.Now - mGameStartTime).TotalSeconds;
            }
        }
        
        
        /// <summary>
        /// The end is detected only when Update is called. The test is strict, so exactly 10.0 s
        /// elapsed does not fire yet.
        /// </summary>
        public void Update()
        {
            // Clearing mStarted makes the end event fire once per game; GamePassEvent stops the
            // clock without sending it.
            if (mStarted && DateTime.Now - mGameStartTime > TimeSpan.FromSeconds(10))
            {
                this.SendEvent<OnCountDownEndEvent>();
                mStarted = false;
            }
        }
    }
}
