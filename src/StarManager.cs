using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the stars the Lego character collects in a level and shows the result at the end.
/// </summary>
public class StarManager : MonoBehaviour
{
	public static StarManager Instance;

	public bool isStartStar;

	public bool isStarEnd;

	// Keys (trigger names) of the stars collected this level.
	public List<int> listStar = new List<int>();

	[SerializeField]
	private Text txtStar;

	[SerializeField]
	private Animation animResult;

	private void Awake()
	{
		StarManager.Instance = this;
	}

	public void Start_Star()
	{
		this.listStar.Clear();
		this.isStarEnd = false;
	}

	/// <summary>
	/// Each star counts once, and only while collecting is on.
	/// </summary>
	public void Add_Star(int key)
	{
		if (this.isStartStar && !this.listStar.Contains(key))
		{
			this.listStar.Add(key);
		}
	}

	/// <summary>
	/// Ends the collection and shows how many stars were taken.
	/// </summary>
	public void ColSart()
	{
		this.isStartStar = false;
		this.isStarEnd = true;
		if (this.txtStar != null)
		{
			this.txtStar.text = this.listStar.Count.ToString();
		}
	}

	public void ActiAnim()
	{
		if (this.animResult != null)
		{
			this.animResult.Play();
		}
	}
}
