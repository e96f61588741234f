/*
 * Popup that shows the ranking reward description from the config table on the GUI_PANEL1 layer.
 * It is built on the first Show under the anchor found by name, and its close button hides it by
 * moving it 10000 units away.
 */
using UnityEngine;
using Game.Base;

public class RankingRewardInfo : GUIBase
{
    const string GUI_ANCHOR = "Anchor_Center";
    const string RES_MAIN = "GUIRanking/RankingRewardInfo";

    const string GUI_LABEL_INFO = "Dats/Info";
    const string GUI_BTN_CLOSE = "Buttons/Close";

    public RankingRewardInfo(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }

    public override void Initialize()
    {

    }

    public override void Show()
    {
        CreateGUI();

        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject anchor = GameObject.Find(GUI_ANCHOR);

        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(anchor.transform);

        UILabel label = m_cGUIObject.transform.Find(GUI_LABEL_INFO).GetComponent<UILabel>();
        label.text = Singleton<ConfigTableManager>.GetInstance().StrRankingRewardInfo;

        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GUIComponentEvent cGUIComponentEvent = btnClose.AddComponent<GUIComponentEvent>();
        cGUIComponentEvent.AddIntputDelegate(OnClose);
    }


    void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }
}
