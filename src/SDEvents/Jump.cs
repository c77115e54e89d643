/*
 * Marker event sent on a Jump press and handled by PlaneMovementManager.
 */
using UnityEngine;

namespace SDEvents
{
    public class Jump : Event
    {
    }
}
