/*
 * During its team's turn, draws a straight line along the shooter's local up axis, as long as the
 * Shooter's projectileSpeed read at Start.
 */
using SDFrame;
using UnityEngine;

public class MortarShooterFeedback : RotationVisualFeedback 
{
	private float range;

	private void Start()
	{
		base.Start ();
		range = GetComponent<Shooter> ().projectileSpeed;
	}

	public override void drawFeedback(SDEvents.ObjectPanRepeated e)
	{
		if (!HotSeatHandler.isItMyTurn (GetComponent<Team> ().team))
		{
			return;
		}

		drawLine (transform.position, transform.position + transform.up * range);
	}
}
