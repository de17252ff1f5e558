/*
 * A minigame entry that LoadData locks or unlocks by comparing a level with lvUnlock, showing the
 * lock, the level caption and the name; Button_Start then starts its minigame only when the entry
 * is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinigameItem : MonoBehaviour
{
	[SerializeField]
	private GameObject objLocked;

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
	public void LoadData(int _lv)
	{
		// Locked only while _lv is below lvUnlock; with lvUnlock 5, a _lv of 4 locks and a _lv of
		// 5 unlocks.
		this.isLock = _lv < this.lvUnlock;
		this.objLocked.SetActive(this.isLock);
		this.txtLevel.text = string.Format("Level {0}", this.lvUnlock);
		this.txtName.text = this.nameLevel;
		if (!this.isLock)
		{
			this.imgMode.sprite = this.sprOn;
		}
	}

	/// <summary>
	/// An unlocked mode closes the hub and starts minigame _value.
	/// </summary>
	public void Button_Start(int _value)
	{
		// isLock holds the result of the last LoadData call and is false before any call.
		if (this.isLock)
		{
			return;
		}
		MiniGameManager.Instance.Close();
		GameManager.Instance.Show_Game_Start(isMinigame: true, gameminiId: _value);
	}
}
