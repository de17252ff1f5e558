using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup that shows a warning message and closes on button press.
/// </summary>
public class WarningPopup : MonoBehaviour
{
	public void ShowInfo(string title)
	{
	}

	public void BtnClick()
	{
	}

	public Text title;
}
