/*
 * Pan event whose constructor converts the gesture's screen position to world space through the
 * main camera, dropping z.
 */
using UnityEngine;
using TouchScript.Gestures;

namespace SDEvents
{
	public class ObjectPanRepeated : Event
	{
		public PanGesture panGesture;

		public Vector2 targetPos;

		public ObjectPanRepeated (PanGesture panGesture)
		{
			this.panGesture = panGesture;
			this.targetPos = Camera.main.ScreenToWorldPoint(panGesture.ScreenPosition);
		}
	}
}
