/*
 * Moves this piece in response to board pan events on its team's turn.
 */
using UnityEngine;

using TouchScript.Gestures;
using TouchScript.Gestures.Simple;

using SDEvents;

public class MovementTouchControl : TouchControl
{
	public float acceleration = 300f;

	private void Awake()
	{
		base.Awake();
	}

	protected override void panHandler(BoardPanRepeated e)
	{
		if(!HotSeatHandler.isItMyTurn(GetComponent<Team>().team))
		{
			return;
		}

		// Touch pans push by world delta times acceleration, e.g. (0.02, 0) × 300 = (6, 0); mouse
		// pans carry no gesture and move straight to targetPos.
		if(e.panGesture != null)
		{
			this.rigidbody2D.AddForce(((SimplePanGesture)e.panGesture).WorldDeltaPosition * acceleration);
		}
		else
		{
			rigidbody2D.MovePosition(e.targetPos);
		}
	}
}
