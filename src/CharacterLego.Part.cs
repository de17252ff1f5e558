using DG.Tweening;
using UnityEngine;

public partial class CharacterLego
{
	/// <summary>
	/// Swings the camera rig to the shooting view (the same angle the intro ends on).
	/// </summary>
	public void Cam_Shoot_Init()
	{
		this.transCam.transform.parent.DORotateQuaternion(Quaternion.Euler(42f, -34f, 0f), 0.5f);
	}
}
