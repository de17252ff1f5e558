// Stand-in for the AppLovin MAX SDK (MaxSdk, MaxSdkCallbacks): no ad network; it records what was asked.
using UnityEngine;

public class MaxSdk
{
	public static void ShowMediationDebugger()
	{
		MaxSdkManager.ins.shown.Add("mediation debugger");
	}
}

/// <summary>The SDK's callback object: made on first use, as the SDK makes it when it starts.</summary>
public class MaxSdkCallbacks : MonoBehaviour
{
	private static MaxSdkCallbacks instance;

	public static MaxSdkCallbacks Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("MaxSdkCallbacks");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<MaxSdkCallbacks>();
			}
			return instance;
		}
	}
}
