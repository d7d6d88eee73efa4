// Stand-in for the game server: the auction entry, the mission sync and the friend invite. An
// auction entry gets a fresh key that the server keeps, unless the auction is closed. The mission
// sync reports the missions whose progress changed since the last sync, complete once they reach
// their goal. An invite puts a known player who is not invited yet on the invited list and replies
// with him; any other invite fails.
using System;
using System.Collections.Generic;
using ServerLibrary;
using ServerLibrary.Packets;

public class ServerAuction
{
	public bool Closed;
	public readonly List<string> Keys = new List<string>();
}

public partial class ServerMissions
{
	public readonly Dictionary<int, int> Goals = new Dictionary<int, int>();
	public readonly Dictionary<int, int> Reported = new Dictionary<int, int>();
}

public class ServerFriends
{
	/// <summary>
	/// The players the server knows, who may be invited.
	/// </summary>
	public readonly List<FriendInfo> Players = new List<FriendInfo>();
	public readonly List<FriendInfo> Invited = new List<FriendInfo>();
}

public partial class GameServer
{
	public const int AuctionClosedError = 2001;
	public const int CannotInviteError = 2002;

	public readonly ServerAuction Auction = new ServerAuction();

	private IPacket Handle(EnterAuctionRequestPacket request)
	{
		EnterAuctionConfirmPacket reply = new EnterAuctionConfirmPacket();
		if (Auction.Closed)
		{
			reply.MessageIndex = AuctionClosedError;
			return reply;
		}

		reply.AuthKey = Guid.NewGuid().ToString("N");
		Auction.Keys.Add(reply.AuthKey);
		return reply;
	}

	private IPacket Handle(MissionStatusUpdateRequestPacket request)
	{
		List<MissionStatus> updated = new List<MissionStatus>();
		foreach (KeyValuePair<int, int> mission in Missions.Progress)
		{
			int reported;
			if (Missions.Reported.TryGetValue(mission.Key, out reported) && reported == mission.Value)
				continue;

			int goal;
			updated.Add(new MissionStatus { MissionID = mission.Key, Progress = mission.Value, IsComplete = Missions.Goals.TryGetValue(mission.Key, out goal) && mission.Value >= goal });
			Missions.Reported[mission.Key] = mission.Value;
		}
		return new MissionStatusUpdateConfirmPacket { UpdatedMissions = updated.ToArray() };
	}

	private IPacket Handle(FriendInviteRequestPacket request)
	{
		FriendInviteConfirmPacket reply = new FriendInviteConfirmPacket();
		Predicate<FriendInfo> isInvitee = player => player.UserID == request.InviteUserID;
		FriendInfo invitee = Friends.Players.Find(isInvitee);
		if (invitee == null || Friends.Invited.Exists(isInvitee))
		{
			reply.MessageIndex = CannotInviteError;
			return reply;
		}

		Friends.Invited.Add(invitee);
		reply.FriendInfo = invitee;
		return reply;
	}
}
