/*
 * Handles the TRAIN_TUFEI_INFO_ACK reply by hiding the loading indicator, then reports the packet
 * as handled by returning true.
 */
using Game.Network;
using Game.Base;

//通过提喂信息
public class TrainTufeiInfoHandle : HandleBase
{
	public TrainTufeiInfoHandle()
	{
		
	}
	
	public override string GetCmd()
	{ 
		return ((int)PACKET_ACK.TRAIN_TUFEI_INFO_ACK).ToString();	   		
	}
	
	public override bool Excute(Dispatch dispatch, PacketBase packet)
	{
		TrainTufeiInfoPktAck pktAck = (TrainTufeiInfoPktAck)packet;
       
		GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
		return true;
	}  
}
