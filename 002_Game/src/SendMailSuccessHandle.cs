/*
 * After the server confirms a sent mail, clears the mail compose inputs and shows a success
 * message.
 */
using Game.Network;
using Game.Base;

//发送成功
class SendMailSuccessHandle:HandleBase{
	public SendMailSuccessHandle(){
		
	}
	public override string GetCmd(){
		return ((int)PACKET_ACK.MAIL_SEND_SUCCESS).ToString();
	}
	public override bool Excute(Dispatch dispatch,PacketBase packet){
        GameManager.GetInstance().GetGUIMgr().GetGUIMail().ClearWriteInput();
        GameManager.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("邮件发送成功！");
        return true;
	}
}
