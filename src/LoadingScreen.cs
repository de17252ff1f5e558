using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour
{
	[SerializeField]
	private GameObject loadingPanel;

	[SerializeField]
	private Text txtProgress;

	[SerializeField]
	private CanvasGroup groupSpin;
	/// <summary>
	/// Serialized fields are wired in the Inspector; renaming them loses those references.
	/// </summary>
	private IEnumerator LoadScene(string nameScene)
	{
		return null;
	}

	private IEnumerator IE_Loading()
	{
		return null;
	}

	/// <summary>
	/// Show(nameScene) loads the named scene; the parameterless overload only shows the panel.
	/// </summary>
	public void Show(string nameScene)
	{
	}

	public void Show()
	{
	}

	public void Hide()
	{
	}
}
