/// <summary>
/// Holds types shared across the game: the Ability, Ani_Parameter, Ani_State, AreaType and
/// CarrotType enums, the serializable BuildComplete record and the BuildScriptable asset. Every
/// enum numbers its members consecutively from 0. Where Unity serializes a field of one of these
/// types it stores the integer, so inserting, removing or reordering members changes what saved
/// scenes and assets read back. Ability and Ani_State reserve 0 for None, so an unset field means
/// no ability or no state. Ani_Parameter and CarrotType instead start with a real member, IsIdle
/// and Gold.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x200001A")]
public enum Ability {
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000063")]
	None = 0,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000064")]
	StartBigger = 1,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000065")]
	Piercing = 2,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000066")]
	Explosive = 3,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000067")]
	MoveFaster = 4,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000068")]
	BulletPlus = 5,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000069")]
	AttackBehind = 6,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400006A")]
	CrossAttack = 7,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400006B")]
	TripleArrow = 8,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400006C")]
	Revive = 9,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400006D")]
	DiagonalAttack = 10,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400006E")]
	NailTrap = 11,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400006F")]
	BladeCircle = 12,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000070")]
	Continuous = 13,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000071")]
	WallBreak = 14,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000072")]
	ChasingWeapon = 15,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000073")]
	GrowingBullet = 16,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000074")]
	GoldMiner = 17,
}

/// <summary>
/// Has seven members numbered 0 to 6; an unassigned Ani_Parameter reads as IsIdle.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x2000020")]
public enum Ani_Parameter {
	[Il2CppDummyDll.TokenAttribute(Token = "0x40000A3")]
	IsIdle = 0,
	[Il2CppDummyDll.TokenAttribute(Token = "0x40000A4")]
	IsDead = 1,
	[Il2CppDummyDll.TokenAttribute(Token = "0x40000A5")]
	IsAttack = 2,
	[Il2CppDummyDll.TokenAttribute(Token = "0x40000A6")]
	IsWalk = 3,
	[Il2CppDummyDll.TokenAttribute(Token = "0x40000A7")]
	IsWin = 4,
	[Il2CppDummyDll.TokenAttribute(Token = "0x40000A8")]
	IsDance = 5,
	[Il2CppDummyDll.TokenAttribute(Token = "0x40000A9")]
	IsUlti = 6,
}

/// <summary>
/// Has twenty-two members, 0 to 21. Several names repeat a base state under a prefix (Attack_Ulti
/// beside Ulti, Dead_Dead beside Dead), and each one is a separate value, so a comparison against
/// Ulti does not match Attack_Ulti.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x200001F")]
public enum Ani_State {
	[Il2CppDummyDll.TokenAttribute(Token = "0x400008C")]
	None = 0,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400008D")]
	Idle = 1,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400008E")]
	Walk = 2,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400008F")]
	Run = 3,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000090")]
	Attack = 4,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000091")]
	Dance = 5,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000092")]
	Dead = 6,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000093")]
	Win = 7,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000094")]
	OutGame_Dead = 8,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000095")]
	OutGame_Idle = 9,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000096")]
	Free_Run = 10,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000097")]
	Free_Idle = 11,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000098")]
	Attack_RunToEnemy = 12,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000099")]
	Attack_IdleStartAutoAttack = 13,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400009A")]
	Attack_IdleDelayAttack = 14,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400009B")]
	Attack_IdleWaitAttack = 15,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400009C")]
	Attack_Attack = 16,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400009D")]
	Attack_IdleAfterAttack = 17,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400009E")]
	Attack_RunToDodge = 18,
	[Il2CppDummyDll.TokenAttribute(Token = "0x400009F")]
	Dead_Dead = 19,
	[Il2CppDummyDll.TokenAttribute(Token = "0x40000A0")]
	Ulti = 20,
	[Il2CppDummyDll.TokenAttribute(Token = "0x40000A1")]
	Attack_Ulti = 21,
}

/// <summary>
/// StackRight is 0, so an AreaType that was never assigned reads as StackRight, not Inventory.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x200007C")]
public enum AreaType {
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000394")]
	StackRight = 0,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000395")]
	StackLeft = 1,
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000396")]
	Inventory = 2,
}

/// <summary>
/// Marked Serializable so Unity can save its public fields when it appears inside a serialized
/// object. A new instance starts with ratio and block at 0 and id at the default of ID.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x2000050")]
[System.Serializable]
public class BuildComplete {
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000197")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x8")]
	public ID id;

	/// <summary>
	/// A plain int with no range check here; any bounds belong to the code that reads it.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000198")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC")]
	public int ratio;

	[Il2CppDummyDll.TokenAttribute(Token = "0x4000199")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x10")]
	public int block;
}

/// <summary>
/// CreateAssetMenu adds an entry to the Unity editor's Assets &gt; Create menu, so instances are
/// made as asset files rather than in code. Each asset pairs one IslandType with a list of IDs.
/// </summary>
[UnityEngine.CreateAssetMenu]
[Il2CppDummyDll.TokenAttribute(Token = "0x2000037")]
[Il2CppDummyDll.AttributeAttribute(Name = "CreateAssetMenuAttribute", RVA = "0x1CE268", Offset = "0x1CE268")]
public class BuildScriptable : UnityEngine.ScriptableObject {
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000116")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xC")]
	public IslandType type;

	/// <summary>
	/// Being a List, it keeps IDs in their saved order and allows the same ID to appear more than
	/// once.
	/// </summary>
	[Il2CppDummyDll.TokenAttribute(Token = "0x4000117")]
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x10")]
	public System.Collections.Generic.List<ID> builds;
}

/// <summary>
/// Gold is 0, so an unassigned CarrotType reads as Gold.
/// </summary>
[Il2CppDummyDll.TokenAttribute(Token = "0x2000089")]
public enum CarrotType {
	[Il2CppDummyDll.TokenAttribute(Token = "0x40003CE")]
	Gold = 0,
	[Il2CppDummyDll.TokenAttribute(Token = "0x40003CF")]
	Hammer = 1,
	[Il2CppDummyDll.TokenAttribute(Token = "0x40003D0")]
	CanGat = 2,
	[Il2CppDummyDll.TokenAttribute(Token = "0x40003D1")]
	Carrot = 3,
}
