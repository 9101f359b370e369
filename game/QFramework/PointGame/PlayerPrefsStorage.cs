/*
 * Implements IStorage over Unity PlayerPrefs, and LoadInt returns defaultValue when the key was
 * never saved.
 */
using UnityEngine;
using QFramework;

namespace QFramework.PointGame
{
	public class PlayerPrefsStorage : IStorage
	{
		public void SaveInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public int LoadInt(string key, int defaultValue = 0)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}
	}
}
