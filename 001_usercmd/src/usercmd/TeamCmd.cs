/*
 * Defines the numbered command identifiers, marked with protobuf-net attributes so each member is
 * encoded as its integer value under a schema name. The number is what goes on the wire, so both
 * ends must agree on it. Member names can change without affecting encoded data, but numbers
 * cannot.
 */
namespace usercmd
{
  using ProtoBuf;

  /// <summary>
  /// The contract Name matches the C# type name, so a schema exported or read by protobuf-net shows
  /// the same enum name as the code.
  /// </summary>
  [ProtoContract(Name="TeamCmd")]
  public enum TeamCmd
  {

  	/// <summary>
  	/// Numbering starts at 1, so default(TeamCmd), which is 0, matches no named member and cannot
  	/// be mistaken for Login.
  	/// </summary>
  	[ProtoEnum(Name="Login", Value=1)]
    Login = 1,

  	/// <summary>
  	/// Each ProtoEnum Value equals the member's own number, so the serialized value and the C#
  	/// value are the same integer.
  	/// </summary>
  	[ProtoEnum(Name="FriendList", Value=2)]
    FriendList = 2,

  	[ProtoEnum(Name="TeamInvite", Value=3)]
    TeamInvite = 3,

  	[ProtoEnum(Name="DoInvite", Value=4)]
    DoInvite = 4,

  	[ProtoEnum(Name="InviteList", Value=5)]
    InviteList = 5,

  	[ProtoEnum(Name="StartGame", Value=6)]
    StartGame = 6,

  	[ProtoEnum(Name="ChangeName", Value=7)]
    ChangeName = 7,

  	[ProtoEnum(Name="DissTeam", Value=8)]
    DissTeam = 8,

  	[ProtoEnum(Name="ErrorCmd", Value=9)]
    ErrorCmd = 9,

  	[ProtoEnum(Name="HeartBeat", Value=10)]
    HeartBeat = 10,

  	[ProtoEnum(Name="JoinTeam", Value=11)]
    JoinTeam = 11,

  	[ProtoEnum(Name="SendNotice", Value=12)]
    SendNotice = 12,

  	[ProtoEnum(Name="PushMsgCmd", Value=13)]
    PushMsgCmd = 13,

  	[ProtoEnum(Name="CreateTeam", Value=14)]
    CreateTeam = 14,

  	[ProtoEnum(Name="NewbieList", Value=15)]
    NewbieList = 15,

  	[ProtoEnum(Name="CreateRoom", Value=16)]
    CreateRoom = 16,

  	[ProtoEnum(Name="SetRoomData", Value=17)]
    SetRoomData = 17,

  	[ProtoEnum(Name="RoomTeamList", Value=18)]
    RoomTeamList = 18,

  	[ProtoEnum(Name="RoomInvite", Value=19)]
    RoomInvite = 19,

  	[ProtoEnum(Name="DoRoomInvite", Value=20)]
    DoRoomInvite = 20,

  	[ProtoEnum(Name="DissRoom", Value=21)]
    DissRoom = 21,

  	[ProtoEnum(Name="RChgName", Value=22)]
    RChgName = 22,

  	[ProtoEnum(Name="IntoRoom", Value=23)]
    IntoRoom = 23,

  	[ProtoEnum(Name="ExitRoom", Value=24)]
    ExitRoom = 24,

  	[ProtoEnum(Name="ChangeTeam", Value=25)]
    ChangeTeam = 25,

  	[ProtoEnum(Name="SetTeamName", Value=26)]
    SetTeamName = 26,

  	[ProtoEnum(Name="StartRGame", Value=27)]
    StartRGame = 27,

  	[ProtoEnum(Name="CorpCreated", Value=28)]
    CorpCreated = 28,

  	[ProtoEnum(Name="TReConnect", Value=29)]
    TReConnect = 29,

  	[ProtoEnum(Name="JoinTRoom", Value=30)]
    JoinTRoom = 30,

  	/// <summary>
  	/// Values 1 through 43 are contiguous and none repeats, so an incoming number maps to at most
  	/// one member.
  	/// </summary>
  	[ProtoEnum(Name="CreateBattle", Value=31)]
    CreateBattle = 31,

  	[ProtoEnum(Name="BattleMemList", Value=32)]
    BattleMemList = 32,

  	[ProtoEnum(Name="BattleInvite", Value=33)]
    BattleInvite = 33,

  	[ProtoEnum(Name="DoBattleInvite", Value=34)]
    DoBattleInvite = 34,

  	[ProtoEnum(Name="IntoBattle", Value=35)]
    IntoBattle = 35,

  	[ProtoEnum(Name="ExitBattle", Value=36)]
    ExitBattle = 36,

  	[ProtoEnum(Name="DissBattle", Value=37)]
    DissBattle = 37,

  	[ProtoEnum(Name="StartBGame", Value=38)]
    StartBGame = 38,

  	[ProtoEnum(Name="BChgName", Value=39)]
    BChgName = 39,

  	[ProtoEnum(Name="TKickUser", Value=40)]
    TKickUser = 40,

  	[ProtoEnum(Name="RoomTalk", Value=41)]
    RoomTalk = 41,

  	[ProtoEnum(Name="TeamTalk", Value=42)]
    TeamTalk = 42,

  	[ProtoEnum(Name="SetTMemPriv", Value=43)]
    SetTMemPriv = 43,

  	/// <summary>
  	/// No member takes 44, so the sequence jumps from 43 to 45. A new member needs an unused
  	/// number, because renumbering an existing one changes what peers decode.
  	/// </summary>
  	[ProtoEnum(Name="RandomUserNum", Value=45)]
    RandomUserNum = 45,
  }
}
