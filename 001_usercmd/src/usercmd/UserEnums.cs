// Protocol values the client compares with or sends: login-server error codes (the RetCode of
// RetErrorMsg, numbered as NetworkUpdater.ErrCodeTips reads them), the team-server id of the
// invite answer, and a friend's online state (RetOnlineFriendList.FriendData.State).
namespace usercmd
{
  using ProtoBuf;

  [ProtoContract(Name="ErrorCode")]
  public enum ErrorCode
  {

  	[ProtoEnum(Name="Succ", Value=0)]
    Succ = 0,

  	[ProtoEnum(Name="ErrAccountNotExist", Value=11)]
    ErrAccountNotExist = 11,

  	[ProtoEnum(Name="ErrNoSelf", Value=16)]
    ErrNoSelf = 16,

  	[ProtoEnum(Name="ErrRelationAdded", Value=68)]
    ErrRelationAdded = 68
  }

  [ProtoContract(Name="MainCmdId")]
  public enum MainCmdId
  {

  	[ProtoEnum(Name="TeamCmd", Value=4)]
    TeamCmd = (int)usercmd.TeamCmd.DoInvite
  }

  [ProtoContract(Name="PlayerGameState")]
  public enum PlayerGameState
  {

  	[ProtoEnum(Name="Offline", Value=0)]
    Offline = 0,

  	[ProtoEnum(Name="Online", Value=1)]
    Online = 1,

  	[ProtoEnum(Name="Playing", Value=2)]
    Playing = 2,

  	[ProtoEnum(Name="Watching", Value=3)]
    Watching = 3,

  	[ProtoEnum(Name="Team", Value=4)]
    Team = 4,

  	[ProtoEnum(Name="TeamInv", Value=5)]
    TeamInv = 5,

  	[ProtoEnum(Name="CreateRoom", Value=6)]
    CreateRoom = 6
  }
}

// Namespaces of the other message sets that some files import; the messages they use are all in usercmd.
namespace Cmd { }
namespace ccmsg { }
namespace Msg.ClientMessage { }
namespace pelveto.protobuf { }
namespace ClientServerCommon { }
