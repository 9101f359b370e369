/*
 * Holds the game's counters as bindable properties and persists best score, life and gold through
 * the IStorage utility, while kill count and score start at 0 and are never saved.
 */
using QFramework;

namespace QFramework.PointGame
{
    public interface IGameModel : IModel
    {
        BindableProperty<int> KillCount { get; }

        BindableProperty<int> Life { get; }

        /// <summary>
        /// 金币
        /// </summary>
        BindableProperty<int> Gold { get; }

        /// <summary>
        /// 单次得分
        /// </summary>
        BindableProperty<int> Score { get; }

        /// <summary>
        /// 最高得分
        /// </summary>
        BindableProperty<int> BestScore { get; }
    }


    public class GameModel : AbstractModel, IGameModel
    {
        public BindableProperty<int> KillCount { get; } = new BindableProperty<int>(0) { Value = 0 };
        public BindableProperty<int> Gold { get; } = new BindableProperty<int>(0) { Value = 0 };


        public BindableProperty<int> Score { get; } = new BindableProperty<int>(0) { Value = 0 };
        public BindableProperty<int> BestScore { get; } = new BindableProperty<int>(0) { Value = 0 };

        /// <summary>
        /// Holds default(int), which is 0, until OnInit loads the stored value.
        /// </summary>
        public BindableProperty<int> Life { get; } = new BindableProperty<int>(default);

        /// <summary>
        /// Each value is loaded before its save callback is registered, so loading does not write
        /// back, and later changes are saved under the same key. On a first run with no stored
        /// Life, Life becomes 3.
        /// </summary>
        protected override void OnInit()
        {
            var storage = this.GetUtility<IStorage>();
            BestScore.Value = storage.LoadInt("BestScore");
            BestScore.Register((v) => { storage.SaveInt("BestScore",v); });

            Life.Value = storage.LoadInt("Life", 3);
            Life.Register((v) => { storage.SaveInt("Life", v); });

            Gold.Value = storage.LoadInt("Gold", 0);
            Gold.Register((v) => { storage.SaveInt("Gold", v); });

        }
    }
}
