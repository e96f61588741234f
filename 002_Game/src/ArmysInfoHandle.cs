/*
 * Handles the acknowledgement registered under command 121 by hiding the loading window; the
 * packet's contents are not read.
 */
using Game.Base;
using Game.Network;

/// <summary>
/// 征兵成功
/// </summary>
public class ArmysInfoHandle : HandleBase
{
    public ArmysInfoHandle()
    { }
    public override string GetCmd()
    {
        return string.Empty + 121;
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        return true;
    }
}
