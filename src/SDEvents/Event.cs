/*
 * Base of every SDEventManager message; messageLocal and messageBroadcast overwrite sender.
 */
using UnityEngine;

namespace SDEvents
{
    public abstract class Event
    {
        public GameObject sender;
    }
}
