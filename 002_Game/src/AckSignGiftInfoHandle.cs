/*
 * Applies a sign-gift info reply to the daily sign-in panel. It copies the combo and total counts,
 * the sign-able flag and the gift data from the packet onto the panel and shows it. It then closes
 * the loading screen if that screen is open.
 */
using Game.Base;
using Game.Network;

// 680
internal class AckSignGiftInfoHandle : HandleBase
{
    public AckSignGiftInfoHandle()
        : base()
    {

    }

    /// <summary>
    /// Builds the key by turning the enum's integer value into a string; this handler is looked up
    /// under that key.
    /// </summary>
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.SIGN_GIFT_INFO;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckSignGiftInfo pkt = (AckSignGiftInfo)packet;
        GUIDaySign daySign = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIDaySign();
        daySign.ISignComboNum = pkt.m_iSignComboNum;
        daySign.ISignTotalNum = pkt.m_iSignTotalNum;
        daySign.BSignAble = pkt.m_bSignAble;
        daySign.CLoginGift = pkt.m_cLoginGift;
        daySign.LstCountGift = pkt.m_lstCountGift;
        daySign.LstComboGift = pkt.m_lstComboGift;
        // Show runs only after every property is assigned, so the panel is opened with the values
        // from this reply.
        daySign.Show();

        GUILoading loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }
        return true;
    }
}
