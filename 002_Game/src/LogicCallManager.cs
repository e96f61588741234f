/*
 * Defers calls into a queue and runs them first in, first out.
 */
using Game.Network;
using Game.Base;

public class LogicCallManager : Singleton<LogicCallManager>
{
    private NetQueue<LogicCall> m_queCall;
    public LogicCallManager()
    {
        m_queCall = new NetQueue<LogicCall>(0xff);
    }

    public void AddCall(LogicCall.CalBack cal, params object[] args)
    {
        LogicCall call = new LogicCall(cal, args);
        m_queCall.Enqueue(call);
    }

    public void Clear()
    {
        m_queCall.Clear();
    }

    public bool Update()
    {
        // At most one call runs per Update, so three queued calls need three Update calls to
        // finish.
        if(m_queCall.Size > 0)
        {
            LogicCall call = null;
            // A failed dequeue or a null entry is skipped without running anything.
            if(m_queCall.Dequeue(ref call) && (call != null))
            {
                call.Do();
            }
        }
        return true;
    }
}
