/*
 * Pairs a callback with the arguments captured at construction; Do invokes it with that same
 * array.
 */
using Game.Base;

public class LogicCall
{
    private object[] m_vecArg;

    public delegate void CalBack(object[] args);

    private LogicCall.CalBack m_delCallBack;
    public LogicCall(LogicCall.CalBack calBack, params object[] args)
    {
        m_vecArg = args;
        m_delCallBack = calBack;
    }

    public void Do()
    {
        m_delCallBack(m_vecArg);
    }
}
