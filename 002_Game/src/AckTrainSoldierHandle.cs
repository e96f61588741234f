/*
 * Handles the train-soldiers reply by hiding the loading overlay if it is showing, without reading
 * the packet, and it always returns true.
 */
using Game.Utili;
using Game.Base;

public class AckTrainSoldierHandle : Game.Network.HandleBase
{
    public AckTrainSoldierHandle()
        : base()
    {
    }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.TRAIN_SOLDIERS;
    }

    public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
    {
		GUILoading loading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }

        return true;
    }
}
