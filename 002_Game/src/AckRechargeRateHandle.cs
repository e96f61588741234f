/*
 * Handles command 3004 by passing the recharge rate to a recharge panel and showing it, then
 * closing the loading panel. PLATFORM_TYPE 4 uses the recharge select panel; every other type uses
 * the payment panel.
 */
using Game.Base;
using Game.Network;

public class AckRechargeRateHandle : HandleBase
{
    

    public  AckRechargeRateHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRechargeRate result = (AckRechargeRate)packet;
        if (Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE == 4)
        {
            GUIRechargeSelect rechargeSelect = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRechargeSelect();
            // FRate is set before Show here. The other branch shows the panel first, sets FRate,
            // then calls Refresh, so that refresh sees the new rate.
            rechargeSelect.FRate = result.m_fRate;
            rechargeSelect.Show();
        }
        else
        {
            GUIPayment rechargePayment = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIPayment();
            rechargePayment.Show();
            rechargePayment.FRate = result.m_fRate;
            rechargePayment.Refresh();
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
        return "" + ((3004));
    }
}
