/*
 * Matches the guide-save-success command code and reports each such packet as handled, without
 * changing any state.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

public class AckGuideSaveSuccessHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.GUIDE_SAVE_SUCCESS;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        return true;
    }
}
