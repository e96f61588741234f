/*
 * Wraps a Queue<T> so threads can share it: every member but the constructor holds the lock on the
 * inner queue, so no two of Enqueue, Dequeue, Size and Clear run at once.
 */
using System.Collections.Generic;

/// <summary>
/// A queue that other threads fill and the frame loop empties.
/// </summary>
public class NetQueue<T>
{
    private Queue<T> m_queItems;

    public NetQueue(int capacity)
    {
        m_queItems = new Queue<T>(capacity);
    }

    public int Size
    {
        get
        {
            lock (m_queItems)
            {
                return m_queItems.Count;
            }
        }
    }

    public void Enqueue(T item)
    {
        lock (m_queItems)
        {
            m_queItems.Enqueue(item);
        }
    }

    /// <summary>
    /// Returns false and leaves item untouched when the queue is empty.
    /// </summary>
    public bool Dequeue(ref T item)
    {
        lock (m_queItems)
        {
            if (m_queItems.Count == 0)
            {
                return false;
            }
            item = m_queItems.Dequeue();
            return true;
        }
    }

    public void Clear()
    {
        lock (m_queItems)
        {
            m_queItems.Clear();
        }
    }
}
