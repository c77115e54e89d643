// Stand-in for the TouchScript library's pan gestures. The host drives a pan: Move sends Panned with the new screen
// point, End sends PanCompleted.
using System;
using UnityEngine;

namespace TouchScript.Gestures
{
	public class PanGesture : MonoBehaviour
	{
		public Vector2 ScreenPosition { get; protected set; }
	}
}

namespace TouchScript.Gestures.Simple
{
	public class SimplePanGesture : TouchScript.Gestures.PanGesture
	{
		public event EventHandler<EventArgs> Panned;
		public event EventHandler<EventArgs> PanCompleted;

		bool panning;

		/// <summary>
		/// The world distance of the last move, through Camera.main.
		/// </summary>
		public Vector3 WorldDeltaPosition { get; private set; }

		/// <summary>
		/// The host's own: the pan moves to a screen point; the first move of a pan starts it there.
		/// </summary>
		public void Move(Vector2 screenPosition)
		{
			var camera = Camera.main;
			WorldDeltaPosition = panning ? camera.ScreenToWorldPoint(screenPosition) - camera.ScreenToWorldPoint(ScreenPosition) : Vector3.zero;
			ScreenPosition = screenPosition;
			panning = true;
			if (Panned != null) Panned(this, EventArgs.Empty);
		}

		/// <summary>
		/// The host's own: the pan ends.
		/// </summary>
		public void End()
		{
			panning = false;
			if (PanCompleted != null) PanCompleted(this, EventArgs.Empty);
		}
	}
}
