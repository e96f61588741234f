/*
 * Handles command 273 by closing the loading panel and showing a yes/no prompt with the points,
 * the gold cost and the buys left today. A yes sends SendBuyPoint for the current monster map.
 */
using Game.Base;
using Game.Network;

public class BuyPointHandle : HandleBase
{
	
	
	public  BuyPointHandle()
	{
	}
	
	public override string GetCmd()
	{
        return "" + ((273));
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        BuyPointAck info = (BuyPointAck)packet;
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYesNo(
            "购买" + info.m_nPoint + "试练点需要消耗" + info.m_nGold + "元宝, 是否购买?(今天剩余购买次数" + info.m_OverBuyNum + ")", 
            OnProcessYes, new object[0]);

        return true;
    }

    void OnProcessYes(bool isYes, object[] arg)
    {
        if (isYes)
        {
            // The map ID is read when the player answers, not when the packet arrived.
            long id = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterMap().m_lMapID;
            Singleton<SendAgent>.GetInstance().SendBuyPoint(id);
        }
    }
}
