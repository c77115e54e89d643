/*
 * Repeated pan target in world space; panGesture stays null for mouse pans from PCOnlyRotation.
 */
using UnityEngine;
using TouchScript.Gestures;

namespace SDEvents
{
	public class BoardPanRepeated : Event
	{	
		public Vector2 targetPos;
		public PanGesture panGesture;

		public BoardPanRepeated (Vector2 targetPos, PanGesture panGesture = null)
		{
			this.targetPos = targetPos;
			this.panGesture = panGesture;
		}
	}
}
