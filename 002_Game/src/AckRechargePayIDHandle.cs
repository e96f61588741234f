/*
 * Handles command 3005 by passing the pay ID, amount and IP from the packet to the platform object
 * that PlatformManager holds, then hiding the loading panel. PLATFORM_TYPE chooses the branch.
 * Each branch casts Platform to the class it expects, so the platform type and the object it holds
 * must agree, or the cast throws. Platform types with no branch, and type 4 channels with no case,
 * show no payment but still hide the loading panel.
 */
using Game.Base;
using Game.Network;
using UnityEngine;

class AckRechargePayIDHandle : HandleBase
{
    

    public  AckRechargePayIDHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRechargePayID ack = (AckRechargePayID)packet;
        // Only types 1, 2, 3, 4, 7, 8, 9 and 10 have branches below.
        int curPlatform = Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE;
        if (curPlatform == 1)
        {
            Platform91 platform91 = (Platform91)Singleton<PlatformManager>.GetInstance().Platform;
            float rate = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIPayment().FRate;
            // The rate is the one AckRechargeRateHandle stored on the payment panel. The product
            // is truncated after multiplying, so payNum 10 at rate 10 gives 100, and payNum 3 at
            // rate 1.5 gives 4.
            platform91.ShowPayment(ack.m_clPayID, (int)(ack.payNum * rate), ack.m_strIP);
        }
        else if(curPlatform == 2)
        {
            PlatformDownjoy platformDownjoy = (PlatformDownjoy)Singleton<PlatformManager>.GetInstance().Platform;
            
            // Here and in the next branch, the IP and the pay ID travel as one string, with the IP
            // before the comma.
            platformDownjoy.ShowPayment(ack.payNum, "元宝", ack.m_strIP + "," + ack.m_clPayID);
        }
        else if (curPlatform == 3)
        {
            PlatformUC platformUC = (PlatformUC)Singleton<PlatformManager>.GetInstance().Platform;
            
            platformUC.ShowPayment(ack.payNum, ack.m_strIP + "," + ack.m_clPayID);
        }
        else if (curPlatform == 7)
        { 
            PlatformWDJ platformWDJ = (PlatformWDJ)Singleton<PlatformManager>.GetInstance().Platform;
            platformWDJ.ShowPayment("王途霸业", "元宝", ack.payNum * 100, ack.m_clPayID, ack.m_strIP);
        }
        else if (curPlatform == 8)
        {
            PlatformNduo platformNduo = (PlatformNduo)Singleton<PlatformManager>.GetInstance().Platform;
            // In this branch and the next two, payNum is cast to int before it is multiplied by
            // 100, so any fraction is dropped first: payNum 6 gives 600.
            platformNduo.ShowPayment(1, (int)ack.payNum * 100, ack.m_clPayID, ack.m_strIP);
        }
        else if (curPlatform == 9)
        {
            PlatformLenovo platformLenovo = (PlatformLenovo)Singleton<PlatformManager>.GetInstance().Platform;
            platformLenovo.ShowPayment((int)ack.payNum * 100, ack.m_clPayID, ack.m_strIP);
        }
        else if (curPlatform == 10)
        {
            PlatformYaYaWan platformYaYaWan = (PlatformYaYaWan)Singleton<PlatformManager>.GetInstance().Platform;
            platformYaYaWan.ShowPayment((int)ack.payNum * 100, 0, ack.m_clPayID, ack.m_strIP);
        }

        else if (curPlatform == 4)
        {
            PlatformMiroRel platform = (PlatformMiroRel)Singleton<PlatformManager>.GetInstance().Platform;
            Debug.Log("ack.m_iChannel = " + ack.m_iChannel);
            // The channel picks the payment method. Channels 4, 11 and 12 need only the sign
            // string, and any unlisted channel shows nothing.
            switch (ack.m_iChannel)
            { 
                case 4:
                    platform.ShowAliPayPayment(ack.m_strSign);
                    break;
                case 5:
                    platform.ShowShenZhouPayment(ack.m_clPayID, ack.payNum.ToString(), ack.m_strSign, ack.m_strIP);
                    break;
                case 6:
                    platform.ShowWiiPayPayment(ack.payNum, ack.m_clPayID, ack.m_strIP);
                    break;
                case 11:
                    platform.ShowYingTongPayPayment(ack.m_strSign);
                    break;
                case 12:
                    platform.ShowUnionPayment(ack.m_strSign);
                    break;
            }
        }
        // Reached after every branch, including platform types that have no branch.
        GUILoading loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }
        return true;
    }

    public override string GetCmd()
    {
        return "" + ((3005));
    }
}
