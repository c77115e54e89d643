/*
 * Lets the right mouse button drag pieces. Pressing on a board piece that has TouchControl selects
 * it for its team, holding sends BoardPanRepeated with the mouse world position and no gesture,
 * and releasing sends BoardPanEnded.
 */
using UnityEngine;

using SDEvents;

public class PCOnlyRotation : MonoBehaviour 
{
	private int teamControlled = -1;

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(1))
		{
			var hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), 
			                            Vector2.zero, 
			                            0f, 
			                            1 << (int)BoardLayerMask.board);

			if(hit.collider != null && hit.collider.GetComponent<TouchControl>())
			{
				teamControlled = hit.collider.GetComponent<Team>().team;
				TouchControl.selected[teamControlled] = hit.collider.gameObject;
			}
		}

		SDEventManager events = null;

		// If the selected piece has been destroyed, Unity's null check fails and tracking resets
		// to -1.
		if(teamControlled != -1 && TouchControl.selected[teamControlled])
		{
			events = teamControlled != -1? TouchControl.selected[teamControlled].events():null;
		}
		else
		{
			teamControlled = -1;
		}

		if(Input.GetMouseButtonUp(1) && events != null)
		{
			events.messageLocal(new BoardPanEnded());
			teamControlled = -1;
		}

		if(Input.GetMouseButton(1) && events != null)
		{
			events.messageLocal(new BoardPanRepeated(Camera.main.ScreenToWorldPoint(Input.mousePosition)));
		}
	}
}
