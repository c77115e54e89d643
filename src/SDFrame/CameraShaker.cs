/*
 * Shakes this object's rotation whenever any manager broadcasts CameraShake.
 */
using UnityEngine;
using SDEvents;
using DG.Tweening;

namespace SDFrame
{
    public class CameraShaker : SDSystem
    {
        public float globalDurationFactor = 1f;
        public float globalStrengthFactor = 1f;

        public float defaultDuration = 0.2f;
        public Vector3 defaultStrength = new Vector3(0f, 1, 0f);

        void Start()
        {
            gameObject.registerBroadcastHandler<CameraShake>(shakeHandler);
        }

        private void shakeHandler(CameraShake e)
        {
            // Null fields fall back to the defaults, then the global factors scale them: a null
            // duration with globalDurationFactor 2 gives 0.2 × 2 = 0.4 s.
            float duration = e.duration ?? defaultDuration;
            Vector3 strength = e.strength ?? defaultStrength;

            transform.DOShakeRotation(duration * globalDurationFactor, strength * globalStrengthFactor);
        }
    }
}
