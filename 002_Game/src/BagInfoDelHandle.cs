/*
 * Removes one item from the bag by id after the server reports its deletion, clears the bag
 * selection, and refreshes the windows that show bag items: the bag, the hero growth tab and the
 * build speed-up window.
 */
using Game.Network;
using Game.Base;

/// <summary>
/// 物品背包删除
/// </summary>
public class BagInfoDelHandle : HandleBase
{
    public BagInfoDelHandle()
        : base()
    { }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.ITEM_DEL;
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        BagInfoDelAck info = (BagInfoDelAck)packet;
        Role.ROLE.GetItemProperty().DeleteItem(info.m_nItemID);
        GUIBag guiBag = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBag();
        // The selection is reset to -1 so the deleted item does not stay selected.
        guiBag.LCurSelectItemID = -1;
        if (guiBag.IsShow())
        {
            guiBag.Refresh();
        }
        TagHeroGrow tagHeroGrow = Singleton<GameManager>.GetInstance().GetGUIMgr().GetRoleHeroInfo().TagHeroGrow;
        // TagHeroGrow can be null, so it is checked before IsShow; the other windows are used
        // without a null check.
        if (tagHeroGrow != null && tagHeroGrow.IsShow())
        {
            tagHeroGrow.RefreshItem();
        }
        GUIBuildAddSpeed buildAddSpeed = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildAddSpeed();
        if (buildAddSpeed.IsShow())
        {
            buildAddSpeed.Refresh();
        }
        return true;
    }
}
