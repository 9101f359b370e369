/*
 * Declares a utility that saves and loads integers by string key.
 */
using QFramework;

namespace QFramework.PointGame
{
	public interface IStorage : IUtility
	{
		void SaveInt(string key, int value);

		int LoadInt(string key, int defaultValue = 0);
	}
}
