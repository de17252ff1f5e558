using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene-wide key display, reached through the static Ins field; lstKeyPlayer holds one object per
/// key.
/// </summary>
public class KeyManager : MonoBehaviour
{
	public static KeyManager Ins;

	public CanvasGroup canvasGroup;

	[SerializeField]
	private Vector3 _root;

	[SerializeField]
	private Vector3 _switchPos;

	[SerializeField]
	private List<GameObject> lstKeyPlayer;
	private void Awake()
	{
		KeyManager.Ins = this;
	}

	/// <summary>
	/// Shows the first PlayerData.key key objects and the count.
	/// </summary>
	public void UpdateKey()
	{
		int key = DataManager.Instance.playerData.key;
		for (int i = 0; i < this.lstKeyPlayer.Count; i++)
		{
			this.lstKeyPlayer[i].SetActive(i < key);
		}
		UIManager.Ins.txtKey.text = key + "/" + this.lstKeyPlayer.Count;
	}

	/// <summary>
	/// A key collected on the track: counted, saved and shown.
	/// </summary>
	public void AddKey()
	{
		DataManager.Instance.playerData.key++;
		DataManager.Instance.Game_Save();
		UIManager.Ins.ShowKey(true);
		base.StartCoroutine(this.IeShow(DataManager.Instance.playerData.key));
	}

	/// <summary>
	/// The key row moves in from its root place, shows curKey keys for a second and moves back; at three
	/// keys the chest room opens once the level is over (UIManager.ShowUnlockPanel).
	/// </summary>
	private IEnumerator IeShow(int curKey)
	{
		this.canvasGroup.alpha = 1f;
		base.transform.localPosition = this._switchPos;
		this.UpdateKey();
		yield return new WaitForSeconds(1f);
		base.transform.localPosition = this._root;
	}

	public void RemoveAllKey()
	{
		this.lstKeyPlayer.ForEach(x => x.SetActive(false));
		this.canvasGroup.alpha = 0f;
	}
}
