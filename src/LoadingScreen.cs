using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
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
		AsyncOperation operation = SceneManager.LoadSceneAsync(nameScene);
		while (!operation.isDone)
		{
			this.txtProgress.text = ((int)(operation.progress / 0.9f * 100f)).ToString() + "%";
			yield return null;
		}
		this.txtProgress.text = "100%";
		this.Hide();
	}

	private IEnumerator IE_Loading()
	{
		while (this.loadingPanel.activeSelf)
		{
			this.groupSpin.transform.Rotate(0f, 0f, -360f * Time.deltaTime);
			yield return null;
		}
	}

	/// <summary>
	/// Show(nameScene) loads the named scene; the parameterless overload only shows the panel.
	/// The object must outlive the scene it loads (DontDestroyOnLoad) to hide the panel at the end.
	/// </summary>
	public void Show(string nameScene)
	{
		this.Show();
		base.StartCoroutine(this.LoadScene(nameScene));
	}

	public void Show()
	{
		this.loadingPanel.SetActive(true);
		base.StartCoroutine(this.IE_Loading());
	}

	public void Hide()
	{
		this.loadingPanel.SetActive(false);
	}
}
