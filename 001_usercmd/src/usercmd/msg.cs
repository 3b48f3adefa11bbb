/*
 * Defines three integer enums: MsgType, MsgTypeCmd and SystemMsgType. They carry protobuf-net
 * attributes, so protobuf-net writes each member as its attribute Value rather than as its name,
 * and every Value here equals the C# constant beside it. MsgType and MsgTypeCmd share several
 * member names but not always the same numbers, so converting between them by name and converting
 * by number give different results. The code holds no state and no logic and calls no methods;
 * each entry only ties a name to a fixed number. Changing any number changes what goes on the
 * wire, so every peer must use the same table.
 */
namespace usercmd
{
	/// <summary>
	/// Numbering is sparse: it runs 1, then 13–35, 39, 42, 48–62, 66–125, 130–138, 150–164,
	/// 301–305, 320–323, 400–402, 500–516, 1000–1003, 1010–1012, 1020–1023 and 3000–3004. A number
	/// outside those runs can still be cast to MsgType, but it has no name, and ToString prints the
	/// bare number. Enum.IsDefined tells the two cases apart. No member is 0, so default(MsgType)
	/// and a field left unassigned also hold an unnamed value.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"MsgType")]
	public enum MsgType
	{
			
		/// <summary>
		/// Login is 1 here and also 1 in MsgTypeCmd, so the two enums match on this member whether
		/// they are converted by name or by number.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"Login", Value=1)]
		Login = 1,
			
		/// <summary>
		/// Numbers 2 through 12 are skipped, so DetailInfo follows Login directly. Casting any of
		/// 2–12 to MsgType gives an unnamed value.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"DetailInfo", Value=13)]
		DetailInfo = 13,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"MatchList", Value=14)]
		MatchList = 14,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"FillInfo", Value=15)]
		FillInfo = 15,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"BatchAddFollow", Value=16)]
		BatchAddFollow = 16,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SetIcon", Value=17)]
		SetIcon = 17,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddStar", Value=18)]
		AddStar = 18,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddFollow", Value=19)]
		AddFollow = 19,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"UnFollow", Value=20)]
		UnFollow = 20,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"FollowList", Value=21)]
		FollowList = 21,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"FansList", Value=22)]
		FansList = 22,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"BlackList", Value=23)]
		BlackList = 23,
			
		/// <summary>
		/// SystemMsg (24) and ErrorMsg (25) carry the same names and numbers as in MsgTypeCmd. A
		/// cast between the two enums keeps the name for these members, for example
		/// (MsgTypeCmd)MsgType.SystemMsg is MsgTypeCmd.SystemMsg.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SystemMsg", Value=24)]
		SystemMsg = 24,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ErrorMsg", Value=25)]
		ErrorMsg = 25,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SetAccount", Value=26)]
		SetAccount = 26,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SetPasswd", Value=27)]
		SetPasswd = 27,
			
		/// <summary>
		/// RelationStat is 28 in both enums. Casting across them gives the member with the same
		/// name.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RelationStat", Value=28)]
		RelationStat = 28,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SetUserSign", Value=29)]
		SetUserSign = 29,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CheckFollows", Value=30)]
		CheckFollows = 30,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"EatNumRank", Value=31)]
		EatNumRank = 31,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"FansNumRank", Value=32)]
		FansNumRank = 32,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"StarsNumRank", Value=33)]
		StarsNumRank = 33,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"FriendIdList", Value=34)]
		FriendIdList = 34,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SoulNumRank", Value=35)]
		SoulNumRank = 35,
			
		/// <summary>
		/// TeamAddr (39) and CheckTeam (42) stand alone. 36–38, 40–41 and 43–47 have no member, and
		/// neither do 63–65 before QuickTicket.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"TeamAddr", Value=39)]
		TeamAddr = 39,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CheckTeam", Value=42)]
		CheckTeam = 42,
			
		/// <summary>
		/// AuthCode (48) and AuthCodeNew (118) are separate members with separate numbers. Code
		/// that handles one does not receive the other.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AuthCode", Value=48)]
		AuthCode = 48,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"BindTel", Value=49)]
		BindTel = 49,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"FindEMoney", Value=50)]
		FindEMoney = 50,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GLevelRank", Value=51)]
		GLevelRank = 51,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"HonorList", Value=52)]
		HonorList = 52,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"BuyWidget", Value=53)]
		BuyWidget = 53,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"UseWidget", Value=54)]
		UseWidget = 54,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"UnloadWidget", Value=55)]
		UnloadWidget = 55,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PresentWidget", Value=56)]
		PresentWidget = 56,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RecycleWidget", Value=57)]
		RecycleWidget = 57,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ActiveWidget", Value=58)]
		ActiveWidget = 58,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ViewMail", Value=59)]
		ViewMail = 59,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"WidgetShop", Value=60)]
		WidgetShop = 60,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GiftList", Value=61)]
		GiftList = 61,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"MailList", Value=62)]
		MailList = 62,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"QuickTicket", Value=66)]
		QuickTicket = 66,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"TicketList", Value=67)]
		TicketList = 67,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"BuyTicket", Value=68)]
		BuyTicket = 68,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SetIconBox", Value=69)]
		SetIconBox = 69,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ComposeImage", Value=70)]
		ComposeImage = 70,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"OpenBox", Value=71)]
		OpenBox = 71,
			
		/// <summary>
		/// PlayerState is 72 here but 75 in MsgTypeCmd. As a worked case,
		/// (MsgTypeCmd)MsgType.PlayerState yields 72, which is MsgTypeCmd.ToSpeak and not
		/// MsgTypeCmd.PlayerState. Mapping by name needs Enum.Parse or an explicit switch.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PlayerState", Value=72)]
		PlayerState = 72,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"FriendList", Value=73)]
		FriendList = 73,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RecentContacts", Value=74)]
		RecentContacts = 74,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddContact", Value=75)]
		AddContact = 75,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"DelContact", Value=76)]
		DelContact = 76,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddLove", Value=77)]
		AddLove = 77,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"LeaveMessageLimit", Value=78)]
		LeaveMessageLimit = 78,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddAudience", Value=79)]
		AddAudience = 79,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetLoveList", Value=80)]
		GetLoveList = 80,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetPhotoList", Value=81)]
		GetPhotoList = 81,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ShowPhoto", Value=82)]
		ShowPhoto = 82,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"Praise", Value=83)]
		Praise = 83,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"DelPraise", Value=84)]
		DelPraise = 84,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"DelPhoto", Value=85)]
		DelPhoto = 85,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RecentMessages", Value=86)]
		RecentMessages = 86,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"LeaveMessage", Value=87)]
		LeaveMessage = 87,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ReplyMessage", Value=88)]
		ReplyMessage = 88,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"DelMessage", Value=89)]
		DelMessage = 89,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddMsgStar", Value=90)]
		AddMsgStar = 90,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"DelMsgStar", Value=91)]
		DelMsgStar = 91,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SetUserPhotoSort", Value=92)]
		SetUserPhotoSort = 92,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetNewMessages", Value=93)]
		GetNewMessages = 93,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetTopMessages", Value=94)]
		GetTopMessages = 94,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CheckMessages", Value=95)]
		CheckMessages = 95,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SetEmulator", Value=96)]
		SetEmulator = 96,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"LoveNumRank", Value=97)]
		LoveNumRank = 97,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CheckSeason", Value=98)]
		CheckSeason = 98,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RelationList", Value=99)]
		RelationList = 99,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddReport", Value=100)]
		AddReport = 100,
			
		/// <summary>
		/// AddBanList is 101 here and 502 in MsgTypeCmd. As a worked case,
		/// (MsgType)MsgTypeCmd.AddBanList yields 502, which is MsgType.JoinCorp. The reverse cast,
		/// (MsgTypeCmd)MsgType.AddBanList, yields 101, which has no name in MsgTypeCmd.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddBanList", Value=101)]
		AddBanList = 101,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetBanList", Value=102)]
		GetBanList = 102,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"DelBanList", Value=103)]
		DelBanList = 103,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetSignin", Value=104)]
		GetSignin = 104,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddSignin", Value=105)]
		AddSignin = 105,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetSnsUserInfo", Value=106)]
		GetSnsUserInfo = 106,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetFriendExpList", Value=107)]
		GetFriendExpList = 107,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CheckLoveList", Value=108)]
		CheckLoveList = 108,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddRemark", Value=109)]
		AddRemark = 109,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"FollowNumLimit", Value=110)]
		FollowNumLimit = 110,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"IsReport", Value=111)]
		IsReport = 111,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RemarkList", Value=112)]
		RemarkList = 112,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetReportMsg", Value=113)]
		GetReportMsg = 113,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"LevelTotalNum", Value=114)]
		LevelTotalNum = 114,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"FlowersRank", Value=115)]
		FlowersRank = 115,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddComments", Value=116)]
		AddComments = 116,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CheckConnect", Value=117)]
		CheckConnect = 117,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AuthCodeNew", Value=118)]
		AuthCodeNew = 118,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ResetAccount", Value=119)]
		ResetAccount = 119,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CanResetAccount", Value=120)]
		CanResetAccount = 120,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetWeekLoveInfo", Value=121)]
		GetWeekLoveInfo = 121,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"EMoneyState", Value=122)]
		EMoneyState = 122,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SetSoundId", Value=123)]
		SetSoundId = 123,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetPeriodLovelist", Value=124)]
		GetPeriodLovelist = 124,
			
		/// <summary>
		/// RoomMatchList (125) ends the run that starts at 66. 126–129 are unused before
		/// AddFriendGroup.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RoomMatchList", Value=125)]
		RoomMatchList = 125,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddFriendGroup", Value=130)]
		AddFriendGroup = 130,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"DelFriendGroup", Value=131)]
		DelFriendGroup = 131,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ChangeFriendGroup", Value=132)]
		ChangeFriendGroup = 132,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RenameFriendGroup", Value=133)]
		RenameFriendGroup = 133,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetAllFriendGroup", Value=134)]
		GetAllFriendGroup = 134,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetGroupFriends", Value=135)]
		GetGroupFriends = 135,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"FriendGroupSort", Value=136)]
		FriendGroupSort = 136,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PreTeamMemList", Value=137)]
		PreTeamMemList = 137,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"UserBaseInfo", Value=138)]
		UserBaseInfo = 138,
			
		/// <summary>
		/// The run 150–164 has no gaps. 139–149 between UserBaseInfo and AskTel are not defined.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AskTel", Value=150)]
		AskTel = 150,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AskChangeTel", Value=151)]
		AskChangeTel = 151,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ChangeTelFirstCode", Value=152)]
		ChangeTelFirstCode = 152,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AskSecondCode", Value=153)]
		AskSecondCode = 153,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ChangeTelSecondCode", Value=154)]
		ChangeTelSecondCode = 154,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CheckBindTel", Value=155)]
		CheckBindTel = 155,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AskChangeAccount", Value=156)]
		AskChangeAccount = 156,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ChangeAccount", Value=157)]
		ChangeAccount = 157,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AskTelCode", Value=158)]
		AskTelCode = 158,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SubmitTelCode", Value=159)]
		SubmitTelCode = 159,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CheckAccount", Value=160)]
		CheckAccount = 160,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AskBindCode", Value=161)]
		AskBindCode = 161,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ChangePasswd", Value=162)]
		ChangePasswd = 162,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"BanVoice", Value=163)]
		BanVoice = 163,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"UnBanVoice", Value=164)]
		UnBanVoice = 164,
			
		/// <summary>
		/// The numbers jump from 164 to 301. 301–305, 320–323 and 400–402 form short separate runs,
		/// with nothing in between.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CheckRedEnvelope", Value=301)]
		CheckRedEnvelope = 301,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RedEnvelopeList", Value=302)]
		RedEnvelopeList = 302,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"OpenRedEnvelope", Value=303)]
		OpenRedEnvelope = 303,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetRedEnvelope", Value=304)]
		GetRedEnvelope = 304,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SendRedEnvelope", Value=305)]
		SendRedEnvelope = 305,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RecallList", Value=320)]
		RecallList = 320,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RecallReward", Value=321)]
		RecallReward = 321,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SetRecallUser", Value=322)]
		SetRecallUser = 322,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ViewRecallList", Value=323)]
		ViewRecallList = 323,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"WeixinReward", Value=400)]
		WeixinReward = 400,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"TryBindEmail", Value=401)]
		TryBindEmail = 401,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"BindEmail", Value=402)]
		BindEmail = 402,
			
		/// <summary>
		/// The run 500–516 has no gaps. In MsgTypeCmd, 500–506 belong to other names. For example,
		/// MsgType 500 is CreateCorp while MsgTypeCmd 500 is SendBarrage, so the same number on the
		/// wire means different things depending on which enum it is read as.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CreateCorp", Value=500)]
		CreateCorp = 500,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SignCreateCorp", Value=501)]
		SignCreateCorp = 501,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"JoinCorp", Value=502)]
		JoinCorp = 502,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ExitCorp", Value=503)]
		ExitCorp = 503,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"KickCorpMembers", Value=504)]
		KickCorpMembers = 504,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CorpInviteRight", Value=505)]
		CorpInviteRight = 505,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"DelSignCreateCorp", Value=506)]
		DelSignCreateCorp = 506,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"InviteCreateCorp", Value=507)]
		InviteCreateCorp = 507,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"InviteJoinCorp", Value=508)]
		InviteJoinCorp = 508,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetCorpInfo", Value=509)]
		GetCorpInfo = 509,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"CreateCorpGetFollow", Value=510)]
		CreateCorpGetFollow = 510,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetFollowListJoineCorp", Value=511)]
		GetFollowListJoineCorp = 511,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddCorpMemberUpCnt", Value=512)]
		AddCorpMemberUpCnt = 512,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetCorpMembersList", Value=513)]
		GetCorpMembersList = 513,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetCorpInviting", Value=514)]
		GetCorpInviting = 514,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"UpdateCorpDesc", Value=515)]
		UpdateCorpDesc = 515,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"UpdateLogo", Value=516)]
		UpdateLogo = 516,
			
		/// <summary>
		/// UpdateLocation is 1000, the same number as MsgTypeCmd.GiftToAnchor. 1000–1003, 1010–1012
		/// and 1020–1023 are separate runs, and 1004–1009 and 1013–1019 are unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"UpdateLocation", Value=1000)]
		UpdateLocation = 1000,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetUsersNearby", Value=1001)]
		GetUsersNearby = 1001,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"UpdateLocalDesc", Value=1002)]
		UpdateLocalDesc = 1002,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GetNearUser", Value=1003)]
		GetNearUser = 1003,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"YaoOpen", Value=1010)]
		YaoOpen = 1010,
          
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"YaoGetUser", Value=1011)]
		YaoGetUser = 1011,
 
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"YaoUpdateTime", Value=1012)]
		YaoUpdateTime = 1012,
                 
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RadarOpen", Value=1020)]
		RadarOpen = 1020,
                  
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RadarGetUser", Value=1021)]
		RadarGetUser = 1021,
                 
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RadarClosed", Value=1022)]
		RadarClosed = 1022,
                         
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"FFJoinGame", Value=1023)]
		FFJoinGame = 1023,
			
		/// <summary>
		/// Values 3000–3004 are the highest in MsgType. Every member fits comfortably in the int
		/// underlying type, so casts to and from int lose nothing.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PbeRight", Value=3000)]
		PbeRight = 3000,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PbeSureyAnswer", Value=3001)]
		PbeSureyAnswer = 3001,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PbeRightReject", Value=3002)]
		PbeRightReject = 3002,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PbeRightCode", Value=3003)]
		PbeRightCode = 3003,
			
		/// <summary>
		/// PbeAdvice is the last member and has no trailing comma. A member added after it needs a
		/// comma on this line. It also needs a matching ProtoEnumAttribute whose Value equals the
		/// C# constant, to keep the wire number and the cast number the same.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PbeAdvice", Value=3004)]
		PbeAdvice = 3004
	}
	
	/// <summary>
	/// MsgTypeCmd numbers run 1–21, 23–50, 70–79, 500–506 and 1000. Like MsgType, it has no zero
	/// member, so an unassigned MsgTypeCmd holds a value with no name. Its numbers overlap
	/// MsgType's in range, so a bare number alone does not tell which enum it came from; the reader
	/// must already know which type to decode it as.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"MsgTypeCmd")]
	public enum MsgTypeCmd
	{
			
		/// <summary>
		/// Login is 1, the same as MsgType.Login. This is one of the names that converts
		/// consistently between the two enums.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"Login", Value=1)]
		Login = 1,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"Top", Value=2)]
		Top = 2,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddPlayer", Value=3)]
		AddPlayer = 3,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RemovePlayer", Value=4)]
		RemovePlayer = 4,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"Scene", Value=5)]
		Scene = 5,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"Move", Value=6)]
		Move = 6,
			
		/// <summary>
		/// PlayerMoveCmd (7) is separate from Move (6), and each has its own number on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PlayerMoveCmd", Value=7)]
		PlayerMoveCmd = 7,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PlayerStop", Value=8)]
		PlayerStop = 8,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ReLife", Value=9)]
		ReLife = 9,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"Death", Value=10)]
		Death = 10,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"EndRoom", Value=11)]
		EndRoom = 11,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"HeartBeat", Value=12)]
		HeartBeat = 12,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"BombAdd", Value=13)]
		BombAdd = 13,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"BombRemove", Value=14)]
		BombRemove = 14,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"BombExp", Value=15)]
		BombExp = 15,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"KillObj", Value=16)]
		KillObj = 16,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SceneItemAdd", Value=17)]
		SceneItemAdd = 17,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SceneItemRemove", Value=18)]
		SceneItemRemove = 18,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PushBomb", Value=19)]
		PushBomb = 19,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"FrameMsgList", Value=20)]
		FrameMsgList = 20,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SceneObjAdd", Value=21)]
		SceneObjAdd = 21,
			
		/// <summary>
		/// DeathBoxCmd is 23. No member uses 22, so a cast of 22 to MsgTypeCmd gives an unnamed
		/// value.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"DeathBoxCmd", Value=23)]
		DeathBoxCmd = 23,
			
		/// <summary>
		/// SystemMsg 24 and ErrorMsg 25 mirror MsgType exactly. The shared numbers let either enum
		/// read them back under the same name.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SystemMsg", Value=24)]
		SystemMsg = 24,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ErrorMsg", Value=25)]
		ErrorMsg = 25,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SceneObjPush", Value=26)]
		SceneObjPush = 26,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"VoiceInfo", Value=27)]
		VoiceInfo = 27,
			
		/// <summary>
		/// RelationStat 28 also matches MsgType. The members that follow, 29 through 50, have no
		/// counterpart with the same name and number in MsgType.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"RelationStat", Value=28)]
		RelationStat = 28,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"QuickRankList", Value=29)]
		QuickRankList = 29,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"QuickDeath", Value=30)]
		QuickDeath = 30,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"EndQRoom", Value=31)]
		EndQRoom = 31,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"LoadScene", Value=32)]
		LoadScene = 32,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SceneResult", Value=33)]
		SceneResult = 33,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SkillCast", Value=34)]
		SkillCast = 34,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"StartBuff", Value=35)]
		StartBuff = 35,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"EndBuff", Value=36)]
		EndBuff = 36,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"StartSkill", Value=37)]
		StartSkill = 37,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"EndSkill", Value=38)]
		EndSkill = 38,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ObjBeginMove", Value=39)]
		ObjBeginMove = 39,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ObjEndMove", Value=40)]
		ObjEndMove = 40,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ObjFly", Value=41)]
		ObjFly = 41,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddDarts", Value=42)]
		AddDarts = 42,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"DelDarts", Value=43)]
		DelDarts = 43,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ForceSetPostion", Value=44)]
		ForceSetPostion = 44,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ChangeSkill", Value=45)]
		ChangeSkill = 45,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ForceSetSpeed", Value=46)]
		ForceSetSpeed = 46,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"KillTip", Value=47)]
		KillTip = 47,
			
		/// <summary>
		/// SceneObjWillAddBegin (48) and SceneObjWillAddEnd (49) are adjacent numbers. Keeping
		/// their values fixed matters because peers decode them by number only.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SceneObjWillAddBegin", Value=48)]
		SceneObjWillAddBegin = 48,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SceneObjWillAddEnd", Value=49)]
		SceneObjWillAddEnd = 49,
			
		/// <summary>
		/// SoulCount (50) ends the run that starts at 23. 51–69 are unused before TeamRankList.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SoulCount", Value=50)]
		SoulCount = 50,
			
		/// <summary>
		/// TeamRankList starts a continuous run 70–79 that ends at UpdateWatcherNum.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"TeamRankList", Value=70)]
		TeamRankList = 70,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"TeamMemPos", Value=71)]
		TeamMemPos = 71,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"ToSpeak", Value=72)]
		ToSpeak = 72,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SpeakUser", Value=73)]
		SpeakUser = 73,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"BeWatched", Value=74)]
		BeWatched = 74,
			
		/// <summary>
		/// PlayerState is 75 here but 72 in MsgType. As a worked case,
		/// (MsgType)MsgTypeCmd.PlayerState gives 75, which is MsgType.AddContact.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PlayerState", Value=75)]
		PlayerState = 75,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddComment", Value=76)]
		AddComment = 76,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddWatcher", Value=77)]
		AddWatcher = 77,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"BeJoined", Value=78)]
		BeJoined = 78,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"UpdateWatcherNum", Value=79)]
		UpdateWatcherNum = 79,
			
		/// <summary>
		/// SendBarrage starts the run 500–506. 80–499 have no member in MsgTypeCmd.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"SendBarrage", Value=500)]
		SendBarrage = 500,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"WatcherOffLine", Value=501)]
		WatcherOffLine = 501,
			
		/// <summary>
		/// AddBanList is 502 here and 101 in MsgType. The same name maps to different numbers
		/// depending on which enum encodes it.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"AddBanList", Value=502)]
		AddBanList = 502,
			
		/// <summary>
		/// NewSendBarrage (503) and SendBarrage (500) are distinct members with distinct numbers.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"NewSendBarrage", Value=503)]
		NewSendBarrage = 503,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PlayerAnchor", Value=504)]
		PlayerAnchor = 504,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"PlayerUnAnchor", Value=505)]
		PlayerUnAnchor = 505,
			
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"WatcherOnLine", Value=506)]
		WatcherOnLine = 506,
			
		/// <summary>
		/// GiftToAnchor (1000) is the highest MsgTypeCmd value and the last member, so it has no
		/// trailing comma. It shares the number 1000 with MsgType.UpdateLocation.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"GiftToAnchor", Value=1000)]
		GiftToAnchor = 1000
	}
	
	/// <summary>
	/// SystemMsgType has exactly one member. Any other number cast to it, including 0, the default
	/// of an unassigned field, is unnamed.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"SystemMsgType")]
	public enum SystemMsgType
	{
			
		/// <summary>
		/// NORMAL_MSG is 1. This is the only value of SystemMsgType that Enum.IsDefined accepts.
		/// </summary>
		[global::ProtoBuf.ProtoEnumAttribute(Name=@"NORMAL_MSG", Value=1)]
		NORMAL_MSG = 1
	}
	
}
