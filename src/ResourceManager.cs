using UnityEngine;

/// <summary>
/// What the Lego level reads from the rest of the game: the shop camera, the equipped hat, the
/// daily reward flag and the four placements around the finish.
/// </summary>
public class ResourceManager : MonoBehaviour
{
	public static ResourceManager Instance;

	public bool dailyReward;

	public LegoPlacement pl0;

	public LegoPlacement pl1;

	public LegoPlacement pl2;

	public LegoPlacement pl3;

	public bool HasSkinCamera
	{
		get
		{
			return ShopManager.Ins != null && ShopManager.Ins.isShowShop;
		}
	}

	// The equipped hat (the key HatItem saves), -1 when none is worn.
	public int HatIndex
	{
		get
		{
			return PlayerPrefs.GetInt("EquipHat_ID", -1);
		}
	}

	private void Awake()
	{
		ResourceManager.Instance = this;
	}
}
