using UnityEngine;
using UnityEngine.UI;

public class MinigameItem : MonoBehaviour
{
	[SerializeField]
	private GameObject objLocked;

	/// <summary>
	/// Player level at which this minigame stops showing objLocked.
	/// </summary>
	[SerializeField]
	private int lvUnlock;

	[SerializeField]
	private string nameLevel;

	[SerializeField]
	private Text txtLevel;

	[SerializeField]
	private Text txtName;

	[SerializeField]
	private Sprite sprOn;

	[SerializeField]
	private Image imgMode;

	public GameObject objEff;

	private bool isLock;
	/// <summary>
	/// _lv is the player's current level, compared against lvUnlock.
	/// </summary>
	public void LoadData(int _lv)
	{
	}

	public void Button_Start(int _value)
	{
	}
}
