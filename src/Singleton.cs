/*
 * Lazily creates one shared T with new T() when Instance is first read.
 */
using UnityEngine;

public abstract class Singleton<T> where T : new()
{
	public static T Instance { get { if (instance == null) instance = new T(); return instance; } }

	public static void ResetKey()
	{
	}

	private static T instance;
}
