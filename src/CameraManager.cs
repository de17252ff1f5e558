using DG.Tweening;
using UnityEngine;

public class CameraManager : MonoBehaviour
{
	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The camera follows from the first frame, at the inspector's distance and its own rotation.
	/// </summary>
	private void Start()
	{
		this.distanceRunBooster = this.distanceRun * 1.5f;
		this.magnitude = 0.2f;
		this.tempRota = base.transform.eulerAngles;
		this.isFollow = true;
	}

	/// <summary>
	/// The video view: until VideoRecord_OFF the camera follows at its video distance, angle and speed,
	/// whatever view the game asks for.
	/// </summary>
	public void VideoRecord_ON()
	{
		this.isVideo = true;
	}

	public void VideoRecord_OFF()
	{
		this.isVideo = false;
	}

	/// <summary>
	/// Back to the run view.
	/// </summary>
	public void SetCameraDefault()
	{
		this.Show_RunGame();
	}

	private void ShakeCameraUpdate()
	{
		this.elapsed += Time.deltaTime;
		this.isShake = this.elapsed < this.duration;
		base.transform.position += new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * this.magnitude;
	}

	public void ShakeCamera(float _time)
	{
		this.duration = _time;
		this.elapsed = 0f;
		this.isShake = true;
	}

	private void FixedUpdate()
	{
		if (this.isFollow)
		{
			base.transform.position = Vector3.Lerp(base.transform.position, this.player.position + (this.isVideo ? this.distanceVideo : this.distance), (this.isVideo ? this.speedVideo : this.speed) * Time.deltaTime);
		}
	}

	private void LateUpdate()
	{
		if (this.isFollow)
		{
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.Euler(this.isVideo ? this.rotaVideo : this.tempRota), (this.isVideo ? this.speedVideo : this.speed) * Time.deltaTime);
		}
		if (this.isShake)
		{
			this.ShakeCameraUpdate();
		}
	}

	/// <summary>
	/// Show_RunGame and Show_EndGame set the view the follow glides to; Show_StartGame places the
	/// camera at the start view at once.
	/// </summary>
	public void Show_RunGame()
	{
		this.distance = this.distanceRun;
		this.tempRota = this.rotaRun;
	}

	public void Show_StartGame()
	{
		this.distance = this.distanceStart;
		this.tempRota = this.rotaRun;
		this.isFollow = true;
		base.transform.position = this.player.position + this.distance;
		base.transform.eulerAngles = this.tempRota;
	}

	public void Show_EndGame()
	{
		this.distance = this.distanceEnd;
		this.tempRota = this.rotaEnd;
	}

	public void Envi_Fly(bool _b)
	{
		this.envi_fx_Fly.SetActive(_b);
	}

	/// <summary>
	/// _isDead is optional and defaults to false, so calls passing only _b are treated as not dead.
	/// </summary>
	public void Envi_Fly_Booster(bool _b, bool _isDead = false)
	{
		this.envi_fx_Fly_Booster.SetActive(_b);
		if (!_isDead)
		{
			this.distance = _b ? this.distanceRunBooster : this.distanceRun;
		}
	}

	public void Follow(bool b)
	{
		this.isFollow = b;
	}

	/// <summary>
	/// Stops following and flies the camera to the view t in one second, then calls done.
	/// </summary>
	public void Change(Transform t, TweenCallback done = null)
	{
		this.isFollow = false;
		base.transform.DOMove(t.position, 1f);
		base.transform.DORotateQuaternion(t.rotation, 1f).OnComplete(() => done?.Invoke());
	}

	/// <summary>
	/// Static field shared by every CameraManager in the scene; Awake assigns it.
	/// </summary>
	public static CameraManager instance;

	public Transform player;

	private bool isShake;

	public Vector3 distance;

	public Vector3 distanceEnd;

	public Vector3 distanceStart;

	public Vector3 distanceRun;

	private Vector3 distanceRunBooster;

	public Vector3 distanceVideo;

	public Vector3 rotaVideo;

	public float speed;

	public float speedVideo;

	private Vector3 velSmooth;

	private Vector3 rotaSmooth;

	public Vector3 rotaRun;

	public Vector3 rotaEnd;

	private bool isVideo;

	private Vector3 tempRota;

	/// <summary>
	/// Private but serialized, so the reference is assigned in the Inspector rather than from other
	/// scripts.
	/// </summary>
	[SerializeField]
	private GameObject envi_fx_Fly;

	[SerializeField]
	private GameObject envi_fx_Fly_Booster;

	private bool isFollow;

	private float elapsed;

	private float duration;

	private float magnitude;

	private float durationDefault;

	private float _timeEnd;

	public Transform cam_Follow_2;

	public Transform cam_Follow_3;

	public bool CheckCam;
}
