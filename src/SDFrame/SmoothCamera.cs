/*
 * Eases the camera toward the target player while keeping the starting offset, by starting a
 * DOMove each frame.
 */
using UnityEngine;
using DG.Tweening;

namespace SDFrame
{
    public class SmoothCamera : MonoBehaviour
    {
        public GameObject targetPlayer;

        private Vector3 initialOffset;

        public bool anticipateMovement;
        private Vector3 playerTrajectory;
        public float anticipationScale;

        public float followSpeed = 0.15f;

        void Start()
        {
            initialOffset = transform.position - targetPlayer.transform.position;
        }

        void Update()
        {
            var targetPos = targetPlayer.transform.position;
            if(anticipateMovement)
            {
                // Leads by the last physics velocity times anticipationScale, e.g. velocity (4, 0,
                // 0) and scale 0.5 put the aim 2 units ahead.
                targetPos += playerTrajectory * anticipationScale;
            }

            transform.DOMove(targetPos + initialOffset, followSpeed);
        }

        void FixedUpdate()
        {
            playerTrajectory = targetPlayer.rigidbody.velocity;
        }
    }
}
