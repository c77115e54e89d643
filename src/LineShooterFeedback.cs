/*
 * During its team's turn, draws the aiming line from the shooter in the drag direction to the
 * first hit collider that is not on its own team.
 */
using SDFrame;
using UnityEngine;

public class LineShooterFeedback : RotationVisualFeedback
{
	private const float MINRAYDEPTH = 1;
	private const int RAYCASTLAYER = 257;

	public override void drawFeedback(SDEvents.ObjectPanRepeated e)
	{
		if (!HotSeatHandler.isItMyTurn (GetComponent<Team> ().team))
		{
			return;
		}

		Vector2 direction = (e.targetPos - (Vector2)transform.position).normalized;

		bool linecastLoop = true;

		RaycastHit2D hit = new RaycastHit2D();
		Vector2 start = transform.position;

		while (linecastLoop) 
		{
			// Each ray starts one unit ahead of start, which carries it past the friendly collider
			// just hit so the next cast finds what lies beyond.
			hit = Physics2D.Raycast(start + direction * MINRAYDEPTH, direction, 
			                        Mathf.Infinity, RAYCASTLAYER);

			Team hitTeam = hit.collider != null ? hit.collider.GetComponent<Team>() : null;
			// A ray that hits nothing also ends the loop, since hitTeam is then null.
			if (hitTeam == null || hitTeam.team != GetComponent<Team>().team) 
			{
				linecastLoop = false;
			} 
			else 
			{
				start = hit.point;
			}
		}
		if (hit) 
		{
			drawLine (transform.position, hit.point);
		}
	}
}
