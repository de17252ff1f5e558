using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LosePanel : MonoBehaviour
{
	public Transform BtnRevive;

	public Transform BtnSkip;

	public Text cooldownTxt;

	public GameObject resetBtn;

	/// <summary>
	/// Countdown length for the revive offer, shown in cooldownTxt.
	/// </summary>
	public int time;
	private void OnEnable()
	{
	}

	private IEnumerator Ie_Show()
	{
		return null;
	}

	public void EndShow()
	{
	}

	public void Revive()
	{
	}

	private void ReviveDone()
	{
	}

	public void Restart()
	{
	}
}
