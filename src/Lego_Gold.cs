using UnityEngine;

// Token: 0x0200008B RID: 139
public class Lego_Gold : MonoBehaviour
{
}
