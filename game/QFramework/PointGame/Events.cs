namespace QFramework.PointGame
{
	/// <summary>
	/// 游戏开始
	/// </summary>
	public struct GameStartEvent
	{
	}

	/// <summary>
	/// 游戏通关
	/// </summary>
	public struct GamePassEvent
	{
	}

	/// <summary>
	/// 倒计时结束
	/// </summary>
	public struct OnCountDownEndEvent
	{
	}
}
