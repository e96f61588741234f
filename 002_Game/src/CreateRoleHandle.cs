/*
 * Handles command 241 by resetting the GUI, closing the loading panel, switching to the
 * create-role scene, and passing the recommended country and the country lists to the second
 * create-role panel.
 */
using Game.Base;
using Game.Network;

/// <summary>
///创建角色的返回
/// </summary>
public class CreateRoleHandle : HandleBase
{

    

    public  CreateRoleHandle()
    {
    }

    public override string GetCmd()
    {
        return "" + ((241));
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {

        CreateRolePktAck createRoleInfo = (CreateRolePktAck)packet;
        GameGlobal.ResetGUI();

        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeCreateRole();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetCreateRoleTwo().SetCountry(createRoleInfo.m_nRecommend, createRoleInfo.m_lstAliveCountryID, createRoleInfo.m_lstCountryStatics);
        return true;
    }
}
