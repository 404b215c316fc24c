/*
 * Holds one named event and its combined listener delegate for EventManager; EventType picks the
 * suffix ADManager appends to names.
 */
using System;
using UnityEngine;

/// <summary>
/// msg
/// </summary>
public class EventArg : EventArgs
{
    public enum EventType//广告类型
    {
        None,
        Video,
        Ready,
    }

    public string ArgName;
    public Event_CallBack CallBack;
}
