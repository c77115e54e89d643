/*
 * Shake request; CameraShaker replaces either null field with its default.
 */
using UnityEngine;

namespace SDEvents
{
    public class CameraShake : Event
    {
        public float? duration;
        public Vector3? strength;
    }
}
