/*
 * Handles hero training info. The loading indicator is always hidden. If the training window is
 * open, it receives the hero ID, the training type, the time left, m_iTufeiCD and the training
 * count.
 */
using Game.Network;
using Game.Base;
//武将培养信息
public class TrainHeroInfoHandle : HandleBase
{
	public TrainHeroInfoHandle()
	{
		
	}
	
	public override string GetCmd()
	{ 
		return ((int)PACKET_ACK.TRAIN_HERO_INFO_ACK).ToString();	   		
	}
	
	public override bool Excute(Dispatch dispatch, PacketBase packet)
	{
		TrainHeroInfoPktAck pktAck = (TrainHeroInfoPktAck)packet;
        GUITrainHero trainHero = GameManager.GetInstance().GetGUIMgr().GetGUITrainHero();

        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        if (trainHero.IsShow())
        { 
            trainHero.ShowHero(pktAck.m_lHeroID,pktAck.m_iTrainType,pktAck.m_iLeftTime,pktAck.m_iTufeiCD, pktAck.m_iTrainNum);
        }
		return true;
	}
}
