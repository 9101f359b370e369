using QFramework;

namespace QFramework.PointGame
{
    public interface IScoreSystem : ISystem
    {
    }

    public class ScoreSystem : AbstractSystem, IScoreSystem
    {
        /// <summary>
        /// When a game is passed, a Score above BestScore becomes the new BestScore, which the
        /// model saves.
        /// </summary>
        protected override void OnInit()
        {
            var gameModel = this.GetModel<IGameModel>();

            this.RegisterEvent<GamePassEvent>(e =>
            {
                if (gameModel.Score.Value > gameModel.BestScore.Value)
                {
                    gameModel.BestScore.Value = gameModel.Score.Value;
                }
            });
        }
    }
}
