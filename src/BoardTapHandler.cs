/*
 * Forwards pan gestures on this board to the piece selected for this team, and only during that
 * team's turn. Each pan update sends BoardPanRepeated with the world position and the gesture, and
 * completion sends BoardPanEnded.
 */
using UnityEngine;
using System;

using TouchScript.Gestures;
using TouchScript.Gestures.Simple;

using SDEvents;

public class BoardTapHandler : MonoBehaviour 
{
	public int team;

	void Start()
	{
		var pans = GetComponents<PanGesture>();

		// Every PanGesture on this object must be a SimplePanGesture, or the cast throws
		// InvalidCastException.
		foreach (var pan in pans)
		{
			((SimplePanGesture)pan).Panned += panStarted;
			((SimplePanGesture)pan).PanCompleted += panCompleted;
		}
	}

	private void panStarted(object sender, EventArgs eventArgs)
	{
		if(!HotSeatHandler.isItMyTurn(team))
		{
			return;
		}

		var currentGO = TouchControl.selected[team];

		if(currentGO == null)
		{
			return;
		}

		var pan = sender as PanGesture;
		var worldPos = Camera.main.ScreenToWorldPoint(pan.ScreenPosition);

		currentGO.messageLocal(new BoardPanRepeated(worldPos, pan));
	}
	
	private void panCompleted(object sender, EventArgs eventArgs)
	{
		if(!HotSeatHandler.isItMyTurn(team))
		{
			return;
		}

		var currentGO = TouchControl.selected[team];

		if(currentGO == null)
		{
			return;
		}

		currentGO.messageLocal(new BoardPanEnded());
	}
}
