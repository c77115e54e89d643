/*
 * Empty SDSystem subclass serving as the base of KeyboardMovementInput.
 */
using UnityEngine;

namespace SDFrame.Movement
{
    public class MovementInput : SDSystem
    {
    }
}
