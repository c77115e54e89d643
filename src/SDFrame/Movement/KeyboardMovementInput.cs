/*
 * Reads the keyboard axes every frame and sends them to this object's local handlers as a Movement
 * event, plus a Jump event on each Jump press.
 */
using UnityEngine;

namespace SDFrame.Movement
{
    public class KeyboardMovementInput : MovementInput
    {
        delegate float GetAxisDelegate(string name);
        public bool useSmoothMovement;

        private GetAxisDelegate getAxisFunction;
        private SDEvents.Movement movementEvent = new SDEvents.Movement();

        void Awake()
        {
            // Chosen once in Awake; toggling useSmoothMovement later has no effect.
            if(useSmoothMovement)
            {
                getAxisFunction = Input.GetAxis;
            }
            else
            {
                getAxisFunction = Input.GetAxisRaw;
            }
        }

        void Update()
        {
            // One Movement instance is reused each frame, so handlers that change dir see it
            // overwritten.
            movementEvent.dir = new Vector2(getAxisFunction("Horizontal"), getAxisFunction("Vertical"));
            gameObject.messageLocal(movementEvent);

            if(Input.GetButtonDown("Jump"))
            {
                gameObject.messageLocal(new SDEvents.Jump());
            }
        }
    }
}
