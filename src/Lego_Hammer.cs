using UnityEngine;

// Token: 0x0200008D RID: 141
public class Lego_Hammer : MonoBehaviour
{
}
