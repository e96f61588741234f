/*
 * Responds to the server's item-compose success reply. If the compose window is open it is
 * redrawn, and if the loading indicator is showing it is hidden; the handler answers to the
 * literal command key "170".
 */
using Game.Network;
using Game.Base;

class AckItemComposeSuccessHandle:HandleBase{
	public AckItemComposeSuccessHandle(){
		
	}
	public override string GetCmd(){
		return 170.ToString();
	}
	public override bool Excute(Dispatch dispatch,PacketBase packet){
		AckItemComposeSuccess ackItemComposeS = (AckItemComposeSuccess)packet;

		GUIItemCompose guiIC = GameManager.GetInstance().GetGUIMgr().GetGUIItemCompose();
		if(guiIC.IsShow()){
			guiIC.Refresh();
		}
		GUILoading guiLoading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
		if(guiLoading.IsShow()){
			guiLoading.Hiden();
		}
		return true;
	}
}
