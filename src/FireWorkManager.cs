using UnityEngine;

/// <summary>
/// Holds the fireworks still to be set off: the shoot phase's targets (the Lego enemies), as
/// children; Count is how many still stand (active). When none is left the character posts
/// ShowFireWork and the fireworks go off.
/// </summary>
public class FireWorkManager : ActiveChildren
{
	public static FireWorkManager Instance;

	public GameObject fireWorks;

	private void Awake()
	{
		FireWorkManager.Instance = this;
		EventDispatcher.CacheEvent[EventID.ShowFireWork.ToString()] = delegate
		{
			this.fireWorks.SetActive(true);
			SoundController.PlaySoundEffect(SoundController.Instance.Fx_Fireworks);
		};
	}
}
