/*
 * Receives the list of players who invaded the current player, with role ID, name, level, country
 * and fight point for each. The handler rebuilds the revenge buttons on the look-invade window,
 * but only while that window is open; otherwise the list is dropped.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;

class InvadeListAck : PacketBase
{
    public List<InvadeList> m_InvadeList;

    public InvadeListAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.COUNTRYWAR_INVADELIST).ToString();
        // Created here so that an empty "pvpInvadeList" gives the handler an empty list and no
        // buttons.
        m_InvadeList = new List<InvadeList>();
    }
}

public class InvadeListAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.COUNTRYWAR_INVADELIST).ToString();
    }

    public override PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
    {
        InvadeListAck pc_msg = new InvadeListAck();

        ISFSArray arr_InvadeList = data.GetSFSArray("pvpInvadeList");//arr name hardcode
        int n_size = arr_InvadeList.Size();

        // Entries keep server order, which is the order the buttons are added in later.
        for (int i = 0; i < n_size; ++i)
        {
            ISFSObject sfo_InvadeList = arr_InvadeList.GetSFSObject(i);

            InvadeList invader = new InvadeList();
            invader.RoleID = sfo_InvadeList.GetLong("roleID");
            invader.RoleName = sfo_InvadeList.GetUtfString("rolename");
            invader.Level = sfo_InvadeList.GetInt("level");
            invader.CountryID = sfo_InvadeList.GetInt("countryID");
            invader.FightPoint = sfo_InvadeList.GetInt("fightPoint");

            pc_msg.m_InvadeList.Add(invader);
        }
        return pc_msg;
    }
}

class InvadeListAckHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRYWAR_INVADELIST).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        InvadeListAck pc_msg = (InvadeListAck)packet;

        GUIMMTLookInvade lookInvade = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTLookInvade();
        if (lookInvade.IsShow())
        {
            // Existing buttons are cleared first, so a repeated reply replaces the buttons instead
            // of adding duplicates.
            lookInvade.ClearRevengeRoleBtns();
            for (int i = 0; i < pc_msg.m_InvadeList.Count; ++i)
            {
                lookInvade.AddRevengeRoleBtn(pc_msg.m_InvadeList[i]);
            }
        }
     
        return true;
    }
}
