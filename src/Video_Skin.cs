using UnityEngine;

/// <summary>
/// Outfit picker panel; listSkin and listItem are indexed by the same picked value.
/// </summary>
public class Video_Skin : MonoBehaviour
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

	public Texture[] listSkin;

	public Video_Skin_Item[] listItem;

	public GameObject panel;

	public GameObject btn_Letgo;

	public GameObject hand;
}
