using UnityEngine;

/// <summary>
/// Weapon picker panel reusing the outfit item component for its entries.
/// </summary>
public class Video_Weapon : MonoBehaviour
{
	/// <summary>
	/// The player holds weapon _value of the catalog (DataManager.weapons), and only its entry shows the pick marker.
	/// </summary>
	public void Button_Pick(int _value)
	{
		InputMove.instance.Weapon_Load_New(DataManager.Instance.weapons[_value].obj);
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

	public Video_Skin_Item[] listItem;

	public GameObject panel;

	public GameObject btn_Letgo;

	public GameObject hand;
}
