/*
 * On activation, shows a random emoji with its animation half the time; Event_End deactivates the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Emoji : MonoBehaviour
{
	public void Event_Active()
	{
		// Integer Range excludes 10, so values 0 to 4 pass: five chances in ten.
		if (Random.Range(0, 10) < 5)
		{
			this.imgEmoji.sprite = this.sprEmoji[Random.Range(0, this.sprEmoji.Length)];
			this.anim.Play();
		}
	}

	public void Event_End()
	{
		base.gameObject.SetActive(false);
	}

	[SerializeField]
	private Sprite[] sprEmoji;

	[SerializeField]
	private Image imgEmoji;

	[SerializeField]
	private Animation anim;
}
