/*
 * Empty abstract SDSystem base that forces a Rigidbody onto its object.
 */
using UnityEngine;

namespace SDFrame.Movement
{
	[RequireComponent(typeof(Rigidbody))]
	public abstract class MovementManager : SDSystem
	{
	}
}
