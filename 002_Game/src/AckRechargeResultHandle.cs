/*
 * Handles command 3006 by closing the loading panel when it is showing and returning true; no
 * other panel and no role data is touched here.
 */
using Game.Base;
using Game.Network;

public class AckRechargeResultHandle : HandleBase
{
    

    public  AckRechargeResultHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRechargeResult result = (AckRechargeResult)packet;
        GUILoading loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }
        return true;
    }

    public override string GetCmd()
    {
        return "" + ((3006));
    }
}
