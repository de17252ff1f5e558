using UnityEngine;

// Token: 0x02000095 RID: 149
public class LegoKeyManager : MonoBehaviour
{
	// Token: 0x060002E3 RID: 739
	private void Start()
	{
		// A Lego level starts with the keys already collected in view.
		KeyManager.Ins.UpdateKey();
	}
}
