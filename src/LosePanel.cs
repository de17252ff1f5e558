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
		this.BtnRevive.gameObject.SetActive(true);
		this.BtnSkip.gameObject.SetActive(true);
		this.resetBtn.SetActive(false);
		base.StartCoroutine(this.Ie_Show());
	}

	private IEnumerator Ie_Show()
	{
		for (int i = this.time; i > 0; i--)
		{
			this.cooldownTxt.text = i.ToString();
			yield return new WaitForSeconds(1f);
		}
		this.EndShow();
	}

	/// <summary>
	/// The revive offer is over (time is up or it was skipped): only restart is left.
	/// </summary>
	public void EndShow()
	{
		base.StopAllCoroutines();
		this.BtnRevive.gameObject.SetActive(false);
		this.BtnSkip.gameObject.SetActive(false);
		this.resetBtn.SetActive(true);
	}

	/// <summary>
	/// Revive is a rewarded ad; the player comes back only when it is watched.
	/// </summary>
	public void Revive()
	{
		MaxSdkManager.ins.ShowVideo(this.ReviveDone, null, "revive");
	}

	private void ReviveDone()
	{
		base.gameObject.SetActive(false);
		InputMove.instance.RevivePlayer();
	}

	public void Restart()
	{
		base.gameObject.SetActive(false);
		GameManager.Instance.Show_Game_Start(true);
	}
}
