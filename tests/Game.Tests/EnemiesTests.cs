using UnityEngine;
using Xunit;

/// <summary>The object pool, the enemies and hazards on the track, and the boss fight.</summary>
public class EnemiesTests : GameTest
{
	/// <summary>A runner player in the scene, its bow loaded with the player's arrow.</summary>
	static InputMove Player()
	{
		var go = StartScene.Make("Player", null);
		go.tag = "Player";
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<BoxCollider>();
		var player = go.AddComponent<InputMove>();
		StartScene.Wire(player);
		player.arrowObj = Resources.Load<GameObject>("Prefabs/Bullet/Arrow");
		player.velocityArrow = new Vector3(0, 0, 20);
		player.attackSpeed = 1f;
		go.SetActive(true);
		return player;
	}

	static T Live<T>(GameObject go) where T : Component
	{
		var c = go.AddComponent<T>();
		StartScene.Wire(c);
		return c;
	}

	/// <summary>The first T that appears within 300 frames, or null.</summary>
	static T FirstOf<T>() where T : Object
	{
		T found = null;
		for (int i = 0; found == null && i < 300; i++)
		{
			EngineHost.Frame();
			found = Object.FindObjectOfType<T>();
		}
		return found;
	}

	static GameObject Spawned(string name)
	{
		var pool = PoolingSystem.instance;
		pool.SpawnEnemyOnPoolingSystem(name);
		return pool.Prefabs.Find(x => x.prefab == EnumPrefab.Man).lstPool.FindLast(x => x.activeSelf);
	}

	[Fact]
	public void PoolReusesReturnedObjectsAndGivesRegisteredPrefabs()
	{
		Start();
		var pool = PoolingSystem.instance;
		var fx = pool.SpawnOnNewPooling(EnumPrefab.Fx_Gold, Vector3.one);
		Assert.Equal("Fx_Gold", fx.transform.parent.name);
		pool.RemoveObject(fx, 0.5f);
		EngineHost.Run(0.6f);
		Assert.False(fx.activeSelf);
		Assert.Same(fx, pool.SpawnOnNewPooling(EnumPrefab.Fx_Gold, Vector3.up));
		Assert.True(fx.activeSelf);
		Assert.Equal(Vector3.up, fx.transform.position);

		// StopRemove stops the running removal, and leaves the next one free to run.
		pool.RemoveObject(fx, 0.5f);
		pool.StopRemove(fx, 0.5f);
		pool.RemoveObject(fx, 0.2f);
		EngineHost.Run(0.3f);
		Assert.False(fx.activeSelf);
		fx.SetActive(true);
		EngineHost.Run(0.3f);
		Assert.True(fx.activeSelf);

		Assert.Equal("Island/House_1(Clone)", pool.Instantiate(ID.House_1, Vector3.zero).name);
		NoException();
	}

	[Fact]
	public void EnemiesWalkShootAndDieBackIntoThePool()
	{
		Start();
		var player = Player();
		var walker = Spawned("WalkingEnemy");
		walker.transform.position = new Vector3(0, 0, 10);
		EngineHost.Run(0.5f);
		Assert.InRange(walker.transform.position.z, 0.1f, 9f);
		walker.GetComponent<WalkingEnemy>().DegHp(2);
		EngineHost.Run(1.1f);
		Assert.False(walker.activeSelf);

		// A returned enemy is reused only for its own prefab, its health reset by OnEnable.
		var archer = Spawned("ArcherEnemy");
		Assert.NotNull(archer.GetComponent<ArcherEnemy>());
		Assert.False(walker.activeSelf);
		PoolingSystem.instance.SpawnEnemyOnPoolingSystem("WalkingEnemy");
		Assert.True(walker.activeSelf);
		Assert.Equal(2, walker.GetComponent<WalkingEnemy>().hp);

		// An archer on the floor (no ground holds it in this engine) lobs its arrow onto the runner, which kills.
		archer.GetComponent<CharacterController>().enabled = false;
		archer.transform.position = new Vector3(3, 0, 10);
		// The arrow is followed from its first frame, whichever moment the cooldown shoots it.
		var bullet = FirstOf<Bullet>();
		Assert.True(archer.transform.forward.z < -0.9f);
		float top = 0f;
		while (bullet != null && Vector3.Distance(bullet.transform.position, player.transform.position) > 0.5f)
		{
			top = Mathf.Max(top, bullet.transform.position.y);
			EngineHost.Frame();
		}
		Assert.True(bullet != null);
		// The lob tops out three units above the runner.
		Assert.InRange(top, 2.9f, 3.1f);
		EngineHost.Trigger(player.gameObject, bullet.GetComponent<Collider>());
		Assert.True(player.isEndGame);

		// A player arrow takes one point; a hit that leaves health does not kill.
		var enemy = archer.GetComponent<ArcherEnemy>();
		player.ShootArrow();
		var arrow = Object.FindObjectOfType<BulletPlayer>();
		Assert.Equal(20f, arrow.rig.velocity.z);
		EngineHost.Trigger(arrow.gameObject, archer.GetComponent<Collider>());
		Assert.Equal(4, enemy.hp);
		Assert.False(enemy.isDead);

		// Health reaching zero kills once: a later hit starts no second removal.
		enemy.DegHp(4);
		Assert.True(enemy.isDead);
		Assert.Equal(0, archer.layer);
		EngineHost.Run(0.5f);
		enemy.DegHp(1);
		EngineHost.Run(0.6f);
		Assert.False(archer.activeSelf);
		Assert.Same(archer, Spawned("ArcherEnemy"));
		Assert.Equal(5, enemy.hp);
		EngineHost.Run(1f);
		Assert.True(archer.activeSelf);
		NoException();
	}

	[Fact]
	public void HazardsMoveAndKillThePlayer()
	{
		Start();
		var player = Player();
		var go = StartScene.Make("Bird", null);
		go.AddComponent<Rigidbody>().useGravity = false;
		var bird = Live<E_Bird>(go);
		bird.speed = 50f;
		bird.state = EnemyState.Attack;
		var check = Live<E_Check>(StartScene.Make("Check", null, true));
		EngineHost.SetField(check, "enemy", bird);
		go.SetActive(true);
		EngineHost.Run(1f);
		Assert.InRange(go.transform.position.x, -45f, 0f);

		// The player passing the check stops the bird where it is.
		EngineHost.Trigger(check.gameObject, player.GetComponent<Collider>());
		float x = go.transform.position.x;
		EngineHost.Run(0.5f);
		Assert.Equal(x, go.transform.position.x);

		EngineHost.Collide(go, player.GetComponent<Collider>());
		Assert.True(player.isEndGame);

		// The column trap shows the column it picks, and kills on contact.
		var trapGo = StartScene.Make("Trap", null);
		var trap = Live<Trap_CollumRandom>(trapGo);
		var columns = new System.Collections.Generic.List<GameObject> { StartScene.Make("A", trapGo, true), StartScene.Make("B", trapGo, true) };
		EngineHost.SetField(trap, "trap", columns);
		trapGo.SetActive(true);
		trap.Event_Random();
		Assert.False(columns[0].activeSelf);
		Assert.True(columns[1].activeSelf);
		player.isEndGame = false;
		EngineHost.Trigger(trapGo, player.GetComponent<Collider>());
		Assert.True(player.isEndGame);
		NoException();
	}

	[Fact]
	public void TheRunnerReachingTheBossShootsItAndItsDeathEndsTheLevel()
	{
		PlayerPrefs.SetInt("isVibra", 1);
		Start();
		GameManager.Instance.Button_TapToStart();
		var player = InputMove.instance;
		var bossGo = StartScene.Make("Boss", null);
		bossGo.transform.position = player.transform.position + new Vector3(0, 0, 30);
		var boss = Live<Lego_Boss_1>(bossGo);
		var check = Live<Lego_Boss_Check>(StartScene.Make("Check", bossGo, true));
		check.boss = boss;
		bossGo.SetActive(true);
		EngineHost.Frame();

		// The runner reaching a collider of the boss stops; after the attack-boss screen it shoots at the boss.
		EngineHost.Trigger(player.gameObject, check.hitBox);
		var screen = Field<GameObject>(GameManager.Instance, "screenAtkBoss");
		Assert.True(screen.activeSelf);
		float z = player.transform.position.z;
		// The first arrow leaves the bow ahead of the runner, clear of his collider, which would take it.
		var first = FirstOf<BulletPlayer>();
		Assert.NotNull(first);
		Assert.True(first.GetComponent<Collider>().bounds.min.z > player.GetComponent<Collider>().bounds.max.z);
		EngineHost.Run(1.2f);
		Assert.Equal(z, player.transform.position.z);
		Assert.False(screen.activeSelf);
		Assert.True(player.bowObj.activeSelf);
		var arrow = Object.FindObjectOfType<BulletPlayer>();
		Assert.InRange(arrow.transform.position.z - z, 0.5f, 29f);
		// Moved by hand, the arrow keeps to its line: gravity does not pull it.
		Assert.Equal(player.posArrow.position.y, arrow.transform.position.y, 3);

		// The arrow's hit kills the boss: it leaps home, then dances or flips, and the level ends.
		EngineHost.Trigger(check.gameObject, arrow.GetComponent<Collider>());
		Assert.False(check.hitBox.enabled);
		var anim = Field<Animator>(boss, "anim");
		Assert.True(anim.GetBool("Jump"));
		// At 50 frames a second the leap's last step overshoots its end, and the boss still lands at home.
		EngineHost.Run(1.5f, 0.02f);
		Assert.Equal(Field<Vector3>(boss, "_posStart").y, bossGo.transform.position.y, 3);
		Assert.Contains(MoreMountains.NiceVibrations.HapticTypes.MediumImpact, MoreMountains.NiceVibrations.MMVibrationManager.Haptics);
		Assert.True(anim.GetBool("Back_Flip") || anim.GetBool("Dance"));
		Assert.False(player.isShoot);
		Assert.False(player.bowObj.activeSelf);

		// The complete panel shows; no arrow is shot any more, and those in flight are removed at the boss.
		EngineHost.Run(2.1f);
		Assert.True(UIManager.Ins.completePanel.gameObject.activeSelf);
		Assert.Null(Object.FindObjectOfType<BulletPlayer>());
		NoException();

		// The boss ground hurts the Lego player once.
		var ground = Live<Lego_GroundBoss>(StartScene.Make("Ground", null, true));
		EngineHost.Trigger(ground.gameObject, CharacterLego.Instance.GetComponent<Collider>());
		Assert.Equal(0f, GameManager.Instance.HpBar);
		Assert.True(GameManager.Instance.redFlash.activeSelf);
	}
}
