using UnityEngine;

/// <summary>
/// Outfit picker panel; listSkin and listItem are indexed by the same picked value.
/// </summary>
public class Video_Skin : MonoBehaviour
{
	/// <summary>
	/// The player wears skin _value, and only its entry shows the pick marker.
	/// </summary>
	public void Button_Pick(int _value)
	{
		InputMove.instance.Skin_Load(this.listSkin[_value]);
		for (int i = 0; i < this.listItem.Length; i++)
		{
			this.listItem[i].Pick(i == _value);
		}
	}

	/// <summary>
	/// The picker covers the start button and its pointing hand while it is open.
	/// </summary>
	public void Button_Open()
	{
		this.panel.SetActive(true);
		this.btn_Letgo.SetActive(false);
		this.hand.SetActive(false);
	}

	public void Button_Close()
	{
		this.panel.SetActive(false);
		this.btn_Letgo.SetActive(true);
		this.hand.SetActive(true);
	}

	public Texture[] listSkin;

	public Video_Skin_Item[] listItem;

	public GameObject panel;

	public GameObject btn_Letgo;

	public GameObject hand;
}
