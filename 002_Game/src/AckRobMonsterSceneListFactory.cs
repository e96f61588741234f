/*
 * Converts a sceneList reply into an array of RobMonsterScene, copying the ID, name, level bounds,
 * description and enter flag of each row.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterSceneListFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.ROB_MONSTER_SCENE_LIST;
    }

    public override PacketBase Create(SFSObject data)
    {
        AckRobMonsterSceneList ack = new AckRobMonsterSceneList();

        ISFSArray pS = data.GetSFSArray("sceneList");
        int count = pS.Count;
        // The array is sized to the row count, so an empty sceneList gives a zero-length array.
        // The reply must contain sceneList, because its Count is read directly.
        ack.m_lstScene = new RobMonsterScene[count];
        for (int i = 0; i < count; i++)
        {
            ISFSObject pData = pS.GetSFSObject(i);
            RobMonsterScene scene;

            scene = new RobMonsterScene();

            scene.ID = pData.GetInt("sceneID");
            scene.Name = pData.GetUtfString("name");
            // The wire key lowLevel feeds RequireLevel and maxLevel feeds MaxLevel.
            scene.RequireLevel = pData.GetInt("lowLevel");
            scene.MaxLevel = pData.GetInt("maxLevel");
            scene.Descript = pData.GetUtfString("desc");
            scene.Enter = pData.GetBool("enter");

            ack.m_lstScene[i] = scene;

        }
        return ack;

    }
}
