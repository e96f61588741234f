/*
 * When the country falls, asks the player in a yes/no box whether to defect. On yes, the callback
 * hides the login screen if it is shown and sends a leave-country request. On no it does nothing.
 */
using Game.Network;
using Game.Base;

internal class CountryDieHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRY_DIEOUT).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        // Returns right after opening the box; the answer arrives later through OnLeaveCountrys,
        // with null passed as its arguments.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYesNo("国家已灭亡，是否叛国?", OnLeaveCountrys, null);
        return true;
    }

    private void OnLeaveCountrys(bool isYes, object[] arg)
    {
        if (isYes)
        {
            if (Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoginOrReg().IsShow())
            {
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoginOrReg().Hiden();
            }
            Singleton<SendAgent>.GetInstance().SelectLeaveCountryReq();
        }
    }
}
