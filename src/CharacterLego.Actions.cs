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

	/// <summary>
	/// Runs on along the path after a stop (the farm pieces and the portal hand this back).
	/// </summary>
	public void Character_Run()
	{
		this.anim.SetTrigger("run");
		this.isMove = true;
	}
}
