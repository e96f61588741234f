/*
 * On a pay reply, and only when the platform type is 4, passes the platform payment screen a
 * comma-separated string made of the reply's pay ID followed by fixed fields.
 */
using Game.Base;
using Game.Network;

// 3009
internal class AckYeePayHandle : HandleBase
{
    public AckYeePayHandle()
        : base()
    {

    }

    public override string GetCmd()
    {
        // Uses a literal key instead of an enum value.
        return "" + 3009;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckYeePay pkt = (AckYeePay)packet;
        if (Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE == 4)
        {
            string payment = pkt.payID + ",100.00,元宝,可以获得元宝";
            Singleton<PlatformManager>.GetInstance().ShowPayment(payment);
        }
        return true;
    }
}
