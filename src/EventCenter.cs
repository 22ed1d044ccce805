/*
 * Keeps one multicast Action per event kind in a static table. AddListener creates an entry on
 * first use, and RemoveListener drops the entry once no callback is left.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Listeners without arguments, registered per EventDefine.
/// </summary>
public static class EventCenter
{
    private static Dictionary<EventDefine, Action> m_EventTable = new Dictionary<EventDefine, Action>();

    public static void AddListener(EventDefine eventType, Action callBack)
    {
        if (!m_EventTable.ContainsKey(eventType))
        {
            // Seeding the entry with null lets the += below combine onto an empty delegate.
            m_EventTable.Add(eventType, null);
        }
        m_EventTable[eventType] += callBack;
    }

    public static void RemoveListener(EventDefine eventType, Action callBack)
    {
        if (m_EventTable.ContainsKey(eventType))
        {
            m_EventTable[eventType] -= callBack;
            if (m_EventTable[eventType] == null)
            {
                m_EventTable.Remove(eventType);
            }
        }
    }
}
