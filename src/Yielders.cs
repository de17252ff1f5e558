/*
 * Static accessors for coroutine wait objects; as shown, both properties and Get return null,
 * which a yielding coroutine treats as a one-frame wait.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Yielders
{
	public static WaitForEndOfFrame EndOfFrame
	{
		get
		{
			return null;
		}
	}

	public static WaitForFixedUpdate FixedUpdate
	{
		get
		{
			return null;
		}
	}

	public static WaitForSeconds Get(float seconds)
	{
		return null;
	}

	static Yielders()
	{
	}

	private static Dictionary<float, WaitForSeconds> _timeInterval;

	private static WaitForEndOfFrame _endOfFrame;

	private static WaitForFixedUpdate _fixedUpdate;
}
