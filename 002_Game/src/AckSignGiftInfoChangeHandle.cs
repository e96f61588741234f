/*
 * Handles command 681 by copying the sign-in counts, the sign-able flag and each gift's enabled
 * flag into the daily sign panel and refreshing it, only while that panel is shown. The loading
 * panel is closed either way.
 */
using Game.Base;
using Game.Network;

class AckSignGiftInfoChangeHandle : HandleBase
{
    

    public  AckSignGiftInfoChangeHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckSignGiftInfoChange ack = (AckSignGiftInfoChange)packet;
        GUIDaySign day = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIDaySign();
        if (day.IsShow())
        {
            day.ISignComboNum = ack.m_iSignComboNum;
            day.ISignTotalNum = ack.m_iSignTotalNum;
            day.BSignAble = ack.m_bSignAble;
            day.CLoginGift.Enable = ack.m_bLoginGiftAble;
            // Both loops run over the panel's gift arrays, so the packet's matching flag arrays
            // must have at least as many entries; any extra packet entries are ignored.
            for (int i = 0; i < day.LstCountGift.Length; i++)
            {
                day.LstCountGift[i].Enable = ack.m_lstCountGiftAble[i];
            }
            for (int j = 0; j < day.LstComboGift.Length; j++)
            {
                day.LstComboGift[j].Enable = ack.m_lstComboGiftAble[j];
            }
            day.Refresh();
        }
        GUILoading loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }
        return true;
    }

    public override string GetCmd()
    {
        return "" + ((681));
    }
}
