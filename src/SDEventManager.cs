/*
 * Per-object event hub that calls typed handlers by an event's exact runtime type. Local handlers
 * live in each manager's own table, while broadcast handlers sit in one static table shared by
 * every manager. Each typed handler is wrapped in an untyped delegate, and the wrapper is
 * remembered so it can later be subtracted on removal.
 */
using UnityEngine;
using System.Collections.Generic;
using SDEvents;
using Event = SDEvents.Event;

public class SDEventManager : MonoBehaviour
{
    private delegate void EventHandler(Event e);
    public delegate void EventHandler<T>(T e) where T : Event;

    Dictionary<System.Type, EventHandler> localDelegates = new Dictionary<System.Type, EventHandler>();
    /// <summary>
    /// Keyed by the caller's typed delegate and shared by local and broadcast registrations, so one
    /// handler registers in only one table per manager.
    /// </summary>
    Dictionary<System.Delegate, EventHandler> delegateLookup = new Dictionary<System.Delegate, EventHandler>();

    static Dictionary<System.Type, EventHandler> broadcastDelegates = new Dictionary<System.Type, EventHandler>();

    public void messageLocal(Event e, GameObject sender = null)
    {
        e.sender = sender;
        sendEvent(e, localDelegates);
    }

    public void messageBroadcast(Event e, GameObject sender = null)
    {
        e.sender = sender;
        sendEvent(e, broadcastDelegates);
    }

    void sendEvent(Event e, Dictionary<System.Type, EventHandler> table)
    {
        EventHandler handler;
        // Exact type match only: a handler for a base event type does not receive subclasses, and
        // handlers in a chain run in registration order.
        if (table.TryGetValue(e.GetType(), out handler))
        {
            handler(e);
        }
    }

    public void registerLocalHandler<T>(EventHandler<T> handler) where T : Event
    {
        registerEventListener<T>(handler, localDelegates);
    }

    public void registerBroadcastHandler<T>(EventHandler<T> handler) where T : Event
    {
        registerEventListener<T>(handler, broadcastDelegates);
    }

    void registerEventListener<T>(EventHandler<T> handler, Dictionary<System.Type, EventHandler> delegateTable) where T : Event
    {
        if (delegateLookup.ContainsKey(handler))
        {
            return;
        }

        // The cast always succeeds because the wrapper is stored under typeof(T), which is matched
        // against e.GetType().
        EventHandler internalHandler = (e) => handler((T)e);
        delegateLookup[handler] = internalHandler;

        EventHandler tempHandler;
        if (delegateTable.TryGetValue(typeof(T), out tempHandler))
        {
            // Appends to the existing multicast chain for this type.
            delegateTable[typeof(T)] = tempHandler += internalHandler;
        }
        else
        {
            delegateTable[typeof(T)] = internalHandler;
        }
    }

    public void removeEventListener<T>(EventHandler<T> handler, bool broadcast = false) where T : Event
    {
        EventHandler internalHandler;
        var table = broadcast ? broadcastDelegates : localDelegates;

        // The lookup entry is removed even when the chosen table lacks this type.
        if (delegateLookup.TryGetValue(handler, out internalHandler))
        {
            EventHandler tempHandler;
            if (table.TryGetValue(typeof(T), out tempHandler))
            {
                tempHandler -= internalHandler;

                // Subtracting the last wrapper yields null, so the type's key is removed.
                if (tempHandler == null)
                {
                    table.Remove(typeof(T));
                }
                else
                {
                    table[typeof(T)] = tempHandler;
                }
            }
            delegateLookup.Remove(handler);
        }
    }

    public static void clearBroadcastListeners()
    {
        broadcastDelegates.Clear();
    }

    public void clearLocalListeners()
    {
        localDelegates.Clear();
    }

    public void handlersMaintanance()
    {
        // Drops the types whose handler has become null.
        foreach (var table in new[] { localDelegates, broadcastDelegates })
        {
            foreach (var type in new List<System.Type>(table.Keys))
            {
                if (table[type] == null)
                {
                    table.Remove(type);
                }
            }
        }
    }
}
