/*
 * Star rating popup in which the stars toggle a chosen count and the confirm button is enabled
 * only while a count is chosen. Confirming marks the game as rated, so Show no longer opens it.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RatePopup : MonoBehaviour
{
	private void OnEnable()
	{
		this._starsChosen = 0;
		this.btnSure.interactable = false;
		this.disableAll();
	}

	private void disableAll()
	{
		for (int i = 0; i < this.starOn.Count; i++)
		{
			this.starOn[i].SetActive(false);
		}
	}

	/// <summary>
	/// Clicking the current count clears it: t=3 lights stars 0 to 2 and enables confirm, and
	/// clicking 3 again turns them all off and disables confirm.
	/// </summary>
	public void OnClick(int t)
	{
		for (int i = 0; i < this.starOn.Count; i++)
		{
			if (this._starsChosen != t)
			{
				this.starOn[i].SetActive(i <= t - 1);
			}
			else
			{
				this.starOn[i].SetActive(false);
			}
		}
		if (this._starsChosen != t)
		{
			this._starsChosen = t;
			this.btnSure.interactable = true;
			return;
		}
		this._starsChosen = 0;
		this.btnSure.interactable = false;
	}

	/// <summary>
	/// Four or more stars only thank the player; lower counts open the store page for this app's
	/// identifier.
	/// </summary>
	public void Sure()
	{
		if (this._starsChosen >= 4)
		{
			this.ShowThank();
			this.hasRate = true;
			return;
		}
		this.hasRate = true;
		Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.identifier);
	}

	public void ShowThank()
	{
		this.Hide();
		UIManager.Ins.ShowInfo("Thank you for rating!");
	}

	/// <summary>
	/// Opens the rating popup unless the game has been rated.
	/// </summary>
	public void Show()
	{
		if (!this.hasRate)
		{
			base.gameObject.SetActive(true);
			this.anim.gameObject.SetActive(true);
		}
	}

	public void Hide()
	{
		this.anim.gameObject.SetActive(false);
		DOVirtual.DelayedCall(0.1f, () => base.gameObject.SetActive(false));
	}

	public List<GameObject> starOn;

	public Animator anim;

	public Button btnSure;

	private int _starsChosen;

	public bool hasRate;
}
