/*
 * Keeps a process-wide registry from event name to listeners. One eagerly created instance holds
 * at most one EventArg per name, and its CallBack is a multicast delegate. Add combines listeners
 * into that delegate. Remove strips them and drops the entry once it is empty. Dispatch looks the
 * name up and invokes every listener in the order added.
 */
using System.Collections.Generic;
using UnityEngine;


public class EventManager
{

    private EventManager() { }

    private List<EventArg> callbackList = new List<EventArg>();

    static EventManager eventManager = new EventManager();

    public static EventManager GetInstance
    {
        get { return eventManager; }
    }

    public void AddEventListener(string eventName, Event_CallBack listener)
    {
        //Find用于查找指定类型的列表中的对象
        EventArg arg = callbackList.Find(a => a.ArgName == eventName);
        if (arg == null)
        {
            arg = new EventArg();
            arg.ArgName = eventName;
            arg.CallBack = listener;
            callbackList.Add(arg);
        }
        else
        {
            arg.CallBack += listener;
        }

    }

    public void RemoveEventListener(string eventName, Event_CallBack listener)
    {
        EventArg arg = callbackList.Find(a => a.ArgName == eventName);
        if (arg != null)
        {
            arg.CallBack -= listener;
            if (arg.CallBack == null)
            {
                callbackList.Remove(arg);//当引用为空时去除列
            }
        }
    }

    public void DispatchEvent(string eventName, object sender = null)
    {
        EventArg arg = callbackList.Find(a => a.ArgName == eventName);
        if (arg != null) 
        {
            // Unknown names are ignored. An exception from one listener stops those after it,
            // because the multicast delegate runs them in sequence.
            arg.CallBack(sender);
        }


    }

}
public delegate void Event_CallBack(object _data = null);
