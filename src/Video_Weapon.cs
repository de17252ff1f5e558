using UnityEngine;

/// <summary>
/// Weapon picker panel reusing the outfit item component for its entries.
/// </summary>
public class Video_Weapon : MonoBehaviour
{
	public void Button_Pick(int _value)
	{
	}

	public void Button_Open()
	{
	}

	public void Button_Close()
	{
	}

	public Video_Skin_Item[] listItem;

	public GameObject panel;

	public GameObject btn_Letgo;

	public GameObject hand;
}
