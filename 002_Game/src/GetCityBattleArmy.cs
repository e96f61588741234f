/*
 * Requests one page of a city's battle armies. It sends the city id, an attack flag and a
 * zero-based page index, all as ints.
 */
using Game.Network;
using Sfs2X.Requests;

public class GetCityBattleArmy : PacketBase
{
    public int m_iCityID;
    public int m_iIsAttack;
    public int m_nPage;    //页码，从0开始
    public GetCityBattleArmy()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.GET_CITY_BATTLE_ARMY;
    }
    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutInt("cityID", m_iCityID);
        // isAttack is sent as an int, not a bool, and whatever int the caller sets is passed on as
        // is.
        sfsObject.PutInt("isAttack", m_iIsAttack);
        sfsObject.PutInt("pageIndex", m_nPage);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
