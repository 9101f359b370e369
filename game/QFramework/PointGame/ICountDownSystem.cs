using QFramework;

namespace QFramework.PointGame
{
    public interface ICountDownSystem : ISystem
    {
        /// <summary>
        /// 剩余秒数
        /// </summary>
        int CurrentRemainSeconds { get; }

        /// <summary>
        /// Called every frame; sends OnCountDownEndEvent when the time is up.
        /// </summary>
        void Update();
    }
}
