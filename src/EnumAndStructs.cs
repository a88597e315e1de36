/*
 * Declares shared game enumerations for states, modes, effects, kick messages and sync data kinds,
 * many of them backed by byte so a value fits in one byte when cast. The [Flags] sets use distinct
 * bits, while the plain enums count up from zero. Two small structs carry a pose with a speed
 * factor and a loot prefab with a quantity, and one interface requires an item ID string.
 */
using UnityEngine;

public enum BulletEffectType : byte
{
	Nothing,
	GoodBeat,
	BadBeat
}
/// <summary>
/// As a struct, it copies position, rotation and speed factor together on assignment.
/// </summary>
public struct TurbineState
{
	public Vector3 Position;

	public Quaternion Rotation;

	public float SpeedFactor;
}
public enum IncidentType
{
	cheating__tool_assist,
	cheating__botting,
	cheating__game_exploit,
	commended,
	fraud__charge_back,
	fraud__phishing,
	misconduct__disruptive_chat,
	misconduct__hate_speech,
	misconduct__sexual_harassment,
	misconduct__griefing,
	misconduct__name_tag
}
public enum MatchMode : byte
{
	SOLO,
	SQUAD,
	DUO
}
public enum PlayerType : byte
{
	TABG_FreePack,
	TABG_Premium_Pack,
	TABG_Founders_Pack,
	TABG_UNDEFINED
}
/// <summary>
/// None is 0 and each other state is one bit, so InsideCar | Driving is 3, and a test needs (state
/// &amp; DrivingState.Driving) != 0.
/// </summary>
[System.Flags]
public enum DrivingState : byte
{
	None = 0,
	InsideCar = 1,
	Driving = 2,
	Slow = 4
}
[System.Flags]
public enum TABGPlayerState : byte
{
	None = 0,
	Buff = 1,
	Transcended = 2
}
public enum RoundOverCause : byte
{
	TimeOut,
	Kill,
	BombExploded,
	BombDefused
}
public enum GameMode : byte
{
	BattleRoyale,
	Brawl,
	Test,
	Bomb,
	Deception
}
public enum DeceptionGameModeTypes : byte
{
	None,
	TaskCompleted,
	VoteCast,
	EmergencyMeetingCalled,
	ReportDeadBody,
	StartGameButton
}
public enum GameState : byte
{
	WaitingForPlayers,
	CountDown,
	Flying,
	Started,
	Ended,
	OpenDoors,
	RoundOver,
	Intermission,
	Voting,
	VotingOver
}
/// <summary>
/// This enum has no [Flags] and its values are 0, 1 and 2 rather than distinct bits, so OR-ing
/// loses information: IncludeForce | IsDamage is 2, which equals IsDamage.
/// </summary>
public enum ServerFlags : byte
{
	ServerDown,
	IncludeForce,
	IsDamage
}
public enum PlayerEffectType : byte
{
	MovementSlow,
	Fire,
	Storm,
	Poison,
	AssassinPoison,
	Hover,
	PullPlayer
}
public enum WeaponEffect : byte
{
	Tase,
	Skydiving,
	Misc,
	PlayerEffectVector3
}
public enum ReviveState : byte
{
	Start,
	Stop,
	Finished
}
public enum PlayFabStats : byte
{
	None,
	PlayerKills,
	PlayerDeaths,
	PlayerMatchWins,
	PlayerMatchLosses,
	PlayerXP,
	PlayerLevel
}
[System.Serializable]
public struct Loot
{
	public GameObject loot;

	/// <summary>
	/// The Range attribute limits the Inspector slider to 1 through 499; values set from code are
	/// not checked.
	/// </summary>
	[Range(1f, 499f)]
	public int quanitity;
}
[System.Flags]
public enum CarDrivingState : byte
{
	None = 0,
	TokyoDrift = 1,
	Honking = 2
}
public enum LeftRight
{
	Any,
	Left,
	Right
}
public enum EquipableType
{
	Parrot,
	KillParticle,
	Music
}
public interface IPlayfabGearItem
{
	string GetItemID();
}
public enum EQU8ConnectionStatus : uint
{
	ERROR_NONE = 0x1C820000u
}
public enum KickMessage : byte
{
	Kick_Timeout1,
	Kick_Timeout15,
	Kick_Ban,
	Kick_Cache_Timeout,
	Kick_Cache_Invalid,
	Kick_Auth_Invalid,
	Kick_Agent_Turned_Off,
	Kick_FirstTimeUsingThisCheat,
	Kick_FirstTimeUsingThisCheat_After
}
public enum WeaponType : byte
{
	Gun,
	Melee
}
public enum HitEffect
{
	CanContinue,
	MustReturn
}
public enum SeatAction : byte
{
	GetIn,
	GetOut
}
/// <summary>
/// Values differ from SyncProjectileFunctions for the same names (Int is 1 here and 0 there, Float
/// is 5 here and 3 there), so a cast from one enum to the other lands on a different name.
/// </summary>
public enum SyncProjectileDataType : byte
{
	None,
	Int,
	String,
	Vector3,
	Vector3Vector3,
	Float,
	Bool,
	RigidBody,
	RigidBodyVector3,
	Byte,
	ByteBool
}
public enum SyncProjectileFunctions : byte
{
	Int,
	String,
	Vector3,
	Float,
	Bool,
	RigidBody
}
public enum MenuError : byte
{
	None,
	Disconnect
}
public enum CurveAnimationType
{
	Scale,
	Position,
	RectPosition,
	Rotation
}
/// <summary>
/// None is last, at 3, so default(CurveAnimationUse) is In, not None.
/// </summary>
public enum CurveAnimationUse
{
	In,
	Out,
	Boop,
	None
}
