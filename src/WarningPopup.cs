/*
 * Shows the given title text in the popup, and hides the popup again when its button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarningPopup : MonoBehaviour
{
	public void ShowInfo(string title)
	{
		this.title.text = title;
		base.gameObject.SetActive(true);
	}

	public void BtnClick()
	{
		base.gameObject.SetActive(false);
	}

	public Text title;
}
