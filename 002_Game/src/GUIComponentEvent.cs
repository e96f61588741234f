using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面输入信息。What reached a GUI object: a click, a press or its release, a drag, a drop, a key
/// typed or a selection.
/// </summary>
public class GUI_INPUT_INFO
{
    public enum GUI_INPUT_TYPE
    {
        CLICK,
        DRAG,
        DROP,
        INPUT,
        PRESS,
        SELECT,
    }

    public GUI_INPUT_TYPE m_eType;

    /// <summary>
    /// DRAG: how far the touch moved since the last drag message.
    /// </summary>
    public Vector3 m_vecDelta;

    /// <summary>
    /// PRESS: true while held down, false on release. SELECT: true when selected.
    /// </summary>
    public bool m_bDone;

    /// <summary>
    /// INPUT: the text typed.
    /// </summary>
    public string m_strText;
}

/// <summary>
/// 界面事件组件。Turns NGUI's messages on its object into GUI_INPUT_INFO events for the delegates
/// added to it. A disabled component passes nothing on.
/// </summary>
public class GUIComponentEvent : MonoBehaviour
{
    public delegate void OnInputFunc(GUI_INPUT_INFO info, object[] args);

    private List<OnInputFunc> m_lstInputFunc = new List<OnInputFunc>();
    private List<object[]> m_lstInputArgs = new List<object[]>();
    private Action<object> m_cTweenFunc;

    /// <summary>
    /// Clicks closer together than this many seconds count once.
    /// </summary>
    private float m_fClickTime = 0.3f;
    private float m_fLastClickTime = float.MinValue;

    /// <summary>
    /// The args reach the delegate as given; a null stands for one null argument.
    /// </summary>
    public void AddIntputDelegate(OnInputFunc func, params object[] args)
    {
        m_lstInputFunc.Add(func);
        m_lstInputArgs.Add(args ?? new object[1]);
    }

    public void RemoveInputDelegate()
    {
        m_lstInputFunc.Clear();
        m_lstInputArgs.Clear();
    }

    public void SetClickTime(float time)
    {
        m_fClickTime = time;
    }

    public void AddTweenDelgate(Action<object> func)
    {
        m_cTweenFunc = func;
    }

    /// <summary>
    /// Hands an event to the delegates, enabled or not.
    /// </summary>
    public void SendEvent(GUI_INPUT_INFO info)
    {
        OnInputFunc[] funcs = m_lstInputFunc.ToArray();
        object[][] args = m_lstInputArgs.ToArray();
        for (int i = 0; i < funcs.Length; i++)
        {
            funcs[i](info, args[i]);
        }
    }

    private void Post(GUI_INPUT_INFO info)
    {
        if (enabled)
        {
            SendEvent(info);
        }
    }

    void OnClick()
    {
        if (!enabled || Time.realtimeSinceStartup - m_fLastClickTime < m_fClickTime)
        {
            return;
        }
        m_fLastClickTime = Time.realtimeSinceStartup;
        Post(new GUI_INPUT_INFO { m_eType = GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK });
    }

    void OnPress(bool isDown)
    {
        Post(new GUI_INPUT_INFO { m_eType = GUI_INPUT_INFO.GUI_INPUT_TYPE.PRESS, m_bDone = isDown });
    }

    void OnDrag(Vector2 delta)
    {
        Post(new GUI_INPUT_INFO { m_eType = GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG, m_vecDelta = delta });
    }

    void OnDrop(GameObject go)
    {
        Post(new GUI_INPUT_INFO { m_eType = GUI_INPUT_INFO.GUI_INPUT_TYPE.DROP });
    }

    void OnInput(string text)
    {
        Post(new GUI_INPUT_INFO { m_eType = GUI_INPUT_INFO.GUI_INPUT_TYPE.INPUT, m_strText = text });
    }

    void OnSelect(bool selected)
    {
        Post(new GUI_INPUT_INFO { m_eType = GUI_INPUT_INFO.GUI_INPUT_TYPE.SELECT, m_bDone = selected });
    }

    /// <summary>
    /// iTween's "oncomplete" message.
    /// </summary>
    void OnTweenComplete(object arg)
    {
        if (m_cTweenFunc != null)
        {
            m_cTweenFunc(arg);
        }
    }
}
