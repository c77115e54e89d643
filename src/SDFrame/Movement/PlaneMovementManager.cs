/*
 * Moves a Rigidbody across the plane set by planeNormal from Movement events, and jumps on Jump
 * events when near the ground. The handlers only record intent, and FixedUpdate applies it.
 */
using UnityEngine;

namespace SDFrame.Movement
{
	public class PlaneMovementManager : MovementManager
	{
		public Vector2 acceleration = new Vector2(1, 1);
		public Vector3 planeNormal = Vector3.up;
		public bool canJump = true;
		public float jumpForce;
		public float groundTouchDistance;

		private Vector3 direction;
		private bool jumpOnNextFrame;

		void Start ()
		{
			gameObject.registerLocalHandler<SDEvents.Movement>(move);

			// Checked only in Start; enabling canJump later registers no handler.
			if(canJump)
			{
				gameObject.registerLocalHandler<SDEvents.Jump>(jump);
			}
		}

		public void FixedUpdate()
		{
			rigidbody.AddForce(direction, ForceMode.VelocityChange);
			// Cleared each step, so movement stops unless another Movement arrives before the next
			// step.
			direction = Vector3.zero;

			if(jumpOnNextFrame)
			{
				rigidbody.AddExplosionForce(jumpForce, transform.position - planeNormal, 0f, 0f, ForceMode.VelocityChange);
				jumpOnNextFrame = false;
			}
		}


		public void jump(SDEvents.Jump e)
		{
			RaycastHit hit;

			if(Physics.Raycast(transform.position, -planeNormal, out hit, groundTouchDistance))
			{
				jumpOnNextFrame = true;
			}
		}

		public void move(SDEvents.Movement e)
		{
			// E.g. dir (1, 1) clamps to about (0.71, 0.71), and acceleration (2, 2) then gives
			// (1.41, 0, 1.41) when planeNormal is up.
			e.dir = Vector3.ClampMagnitude(e.dir, 1f);
			direction = getPlanarCoordinates(e.dir.x * acceleration.x, e.dir.y * acceleration.y);
		}

		protected Vector3 getPlanarCoordinates(float x, float y)
		{
			var baseVec = new Vector3(x, 0, y);

			return Quaternion.FromToRotation(Vector3.up, planeNormal) * baseVec;
		}

	}
}
