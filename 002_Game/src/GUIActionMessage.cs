/*
 * Shows short action messages one at a time: each fades in, stays, fades out, and then gives way
 * to the next queued text. SetMsgText either starts a message at once, when the label is empty, or
 * appends it to m_lstMsg. Update times every phase from m_fStartTime, pulls the next queued text,
 * and hides the panel when the queue is empty. Messages sent while the panel is hidden are
 * dropped, so Show must come first.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Utili;

public class GUIActionMessage : GUIBase
{
    private const string RES_MAIN = "Message/ActionMessage";                 

    private const string GUI_LABEL_TEXT = "Text";                            

    private const float GUI_SHOW_TIME = 4;                                   
    private const float GUI_ALPHA_TIME = 1;                                  
    private const float GUI_POS_Y = 205;

    UILabel m_cLabelText;
    UIPanel m_cPanelMain;

    /// <summary>
    /// Game run time at which the current message started; Update measures all fade phases from it.
    /// </summary>
    private float m_fStartTime;

    /// <summary>
    /// Texts waiting behind the one on screen, oldest at index 0.
    /// </summary>
    private List<string> m_lstMsg = new List<string>();

    public GUIActionMessage(GUIManager guiMgr):base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_MESSAGE;
    }
    public override void Initialize()
    {
    }
    public override void Show()
    {
        if (m_cGUIObject == null)
        {
            GameObject anchor = GameObject.Find("ROOT/Anchor_Center");
            m_cGUIObject = Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            this.SetParent(anchor.transform);
            m_cPanelMain = m_cGUIObject.GetComponent<UIPanel>();
            m_cLabelText = m_cGUIObject.transform.Find(GUI_LABEL_TEXT).GetComponent<UILabel>();
            m_cLabelText.text = string.Empty;
        }
        SetLocalPos(0, GUI_POS_Y);
        base.Show();
    }

    public override void Hiden()
    {
        // Moved far off screen rather than deactivated; clearing the label makes the next
        // SetMsgText show its text at once instead of queuing it.
        SetLocalPos(Vector3.one * 10000);
        m_cLabelText.text = string.Empty;
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    /// <summary>
    /// Phases for elapsed time t: below 1 it fades in with alpha = t, from 1 to 5 alpha is left as
    /// last set, from 5 to 6 it fades out, and after that the next message starts or Hiden runs.
    /// Example: t = 5.25 gives alpha 1 - 0.25 = 0.75.
    /// </summary>
    public override bool Update()
    {
        if (this.IsShow())
        {
            float fTime = GameGUIUtility.GameRunTime() - m_fStartTime;
            if (fTime < GUI_ALPHA_TIME)
            {
                const float scal = 1 / GUI_ALPHA_TIME;
                float al = (scal) * fTime > 1 ? 1 : (scal) * fTime;
                m_cPanelMain.alpha = al;
            }
            else if (fTime >= GUI_ALPHA_TIME + GUI_SHOW_TIME)
            {
                if (fTime < GUI_ALPHA_TIME + GUI_SHOW_TIME + GUI_ALPHA_TIME)
                {
                    fTime -= GUI_ALPHA_TIME + GUI_SHOW_TIME;
                    const float scal = 1 / GUI_ALPHA_TIME;
                    float al = (scal) * (1 - fTime) < 0 ? 0 : (scal) * (1 - fTime);
                    m_cPanelMain.alpha = al;
                }
                else if (m_lstMsg.Count > 0)
                {
                    m_cLabelText.text = m_lstMsg[0];
                    m_cPanelMain.alpha = 0;
                    m_fStartTime = GameGUIUtility.GameRunTime();
                    m_lstMsg.RemoveAt(0);
                }
                else
                {
                    Hiden();
                }
            }
        }
        return base.Update();
    }

    public void SetMsgText(string msg)
    {
        if (IsShow())
        {
            // An empty label means nothing is on screen, so this text starts now; otherwise it
            // waits in the queue.
            if (m_cLabelText.text.Equals(string.Empty))
            {
                m_cLabelText.text = msg;
                m_cPanelMain.alpha = 0;
                m_fStartTime = GameGUIUtility.GameRunTime();
            }
            else
            {
                m_lstMsg.Add(msg);
            }
        }
    }
}
