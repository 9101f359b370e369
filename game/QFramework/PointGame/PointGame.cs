/*
 * Architecture singleton that registers the score, countdown and achievement systems, the game
 * model, and the PlayerPrefs-backed storage the model loads from.
 */
using UnityEngine;
using QFramework;

namespace QFramework.PointGame
{
	public class PointGame : Architecture<PointGame>
	{
		protected override void Init()
		{		
			RegisterSystem<IScoreSystem>(new ScoreSystem());
			RegisterSystem<ICountDownSystem>(new CountDownSystem());
			RegisterSystem<IAchievementSystem>(new AchievementSystem());
			RegisterModel<IGameModel>(new GameModel());
			RegisterUtility<IStorage>(new PlayerPrefsStorage());
		}
	}
}
