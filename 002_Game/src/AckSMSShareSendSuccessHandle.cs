/*
 * Handles command 731 by calling SendSMS on the SMS share progress panel when that panel is shown.
 */
using Game.Base;
using Game.Network;

class AckSMSShareSendSuccessHandle : HandleBase
{
    

    public  AckSMSShareSendSuccessHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckSMSShareSendSuccess ack = (AckSMSShareSendSuccess)packet;
        // Both outcomes act the same way: whether m_bSuccess is true or false, SendSMS runs if the
        // panel is shown, and nothing happens if it is hidden.
        if (ack.m_bSuccess)
        {
            GUISMSShareProgress sendUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISMSShareProgress();
            if (sendUI.IsShow())
            {
                sendUI.SendSMS();
            }
        }
        else
        {
            GUISMSShareProgress sendUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISMSShareProgress();
            if (sendUI.IsShow())
            {
                sendUI.SendSMS();
            }
        }
        return true;
    }

    public override string GetCmd()
    {
        return "" + ((731));
    }
}
