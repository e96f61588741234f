/*
 * Handles command 730 by storing the shared count, gold, already-shared phone numbers, message
 * text and person limit on the SMS share panel, then asking PlatformManager for the contact list.
 */
using Game.Base;
using Game.Network;

class AckSMSShareGetInfoHandle : HandleBase
{
    

    public  AckSMSShareGetInfoHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckSMSShareGetInfo ack = (AckSMSShareGetInfo)packet;
        GUISMSShare shareUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISMSShare();
        shareUI.ISharedNum = ack.m_iSharedNum;
        shareUI.IGold = ack.m_iGold;
        shareUI.LstHasSharePhoneNum = ack.m_lstPhoneNums;
        shareUI.StrContent = ack.m_strContent;
        shareUI.IMaxPerson = ack.m_iMaxPerson;
        // This is called last, after all the share data is on the panel.
        Singleton<PlatformManager>.GetInstance().GetAllContact();
        return true;
    }

    public override string GetCmd()
    {
        return "" + ((730));
    }
}
