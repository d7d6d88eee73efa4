// Stand-in for the game server: the mileage reward. A claim takes the next step once the points
// reach it; the step's reward is a mail of an item to choose (MailType.SelectedItem, its MailID the
// step), and the reply carries the whole mail box. Claiming the last step starts the mileage over:
// the step goes back to 0 and the points past the last step's carry on.
using ServerLibrary;
using ServerLibrary.Packets;

public partial class GameServer
{
	private IPacket Handle(MileageRewardRequestPacket request)
	{
		MileageRewardConfirmPacket reply = new MileageRewardConfirmPacket();
		int step = Mileage.RewardStep + 1;
		int maxStep = FormulaTable.Get(FormulaDataTitle.Max_Mileage_RewardStep).Value;
		if (step > maxStep || Mileage.Point < MileageTable.Get(step).m_mileagePoint)
			return reply;

		Mail.Send(MailType.SelectedItem, step);
		Mileage.RewardStep = step;
		if (step == maxStep)
		{
			Mileage.Point -= MileageTable.Get(step).m_mileagePoint;
			Mileage.RewardStep = 0;
		}

		reply.IsSuccess = true;
		reply.MailBoxInfos = Mail.Mails.ToArray();
		reply.MileagePoint = Mileage.Point;
		reply.MileageRewardStep = Mileage.RewardStep;
		return reply;
	}
}
