using UnityEngine;

// Token: 0x02000092 RID: 146
public class LegoGameManager : MonoBehaviour
{
	// Token: 0x060002D8 RID: 728
	private void Start()
	{
		// vSyncCount must be 0, or Unity ignores targetFrameRate.
		QualitySettings.vSyncCount = 0;
		Debug.Log("현재 퀄리티 : " + QualitySettings.vSyncCount);
		// 60 fps cap; with vSync off this is the only limit.
		Application.targetFrameRate = 60;
	}

	// Token: 0x060002D9 RID: 729
	private void Update()
	{
	}
}
