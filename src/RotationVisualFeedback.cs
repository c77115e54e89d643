/*
 * Base for aiming feedback that owns one LineRenderer, hidden at a far-off point when idle. Drags
 * reach drawFeedback directly from the object's pan gestures when feedbackOnMove is set, and also
 * through local ObjectPanRepeated and OjectPanEnded messages once a BoughtUnit message has
 * registered those handlers. Subclasses implement drawFeedback with drawLine, which needs line,
 * created in Start.
 */
using SDFrame;
using UnityEngine;
using TouchScript.Gestures.Simple;
using TouchScript.Gestures;
using System;

public abstract class RotationVisualFeedback : SDSystem
{
	public static Vector3 outOfViewPos = new Vector3(100,100,100);
	public GameObject lineRendererPrefab;
	public bool feedbackOnMove = true;
	public float lineAlpha = 0.4f;

	protected LineRenderer line;

	protected void Awake()
	{
		if (feedbackOnMove) {
			PanGesture[] gestures = GetComponents<PanGesture> ();
			foreach (PanGesture item in gestures) {
				((SimplePanGesture)item).Panned += delegate(object s, EventArgs e) {
					drawFeedback (new SDEvents.ObjectPanRepeated (s as PanGesture));
				};
				((SimplePanGesture)item).PanCompleted += delegate(object s, EventArgs e) {
					stopFeedback (new SDEvents.OjectPanEnded ());
				};		
			}
		}
			
		gameObject.registerLocalHandler<SDEvents.BoughtUnit> (delegate(SDEvents.BoughtUnit b) {
			gameObject.registerLocalHandler<SDEvents.ObjectPanRepeated> (drawFeedback);
			gameObject.registerLocalHandler<SDEvents.OjectPanEnded> (stopFeedback);
		});
	}

	protected void Start()
	{
		line = (Instantiate (lineRendererPrefab, outOfViewPos, Quaternion.identity) as GameObject).GetComponent<LineRenderer> ();
		line.transform.parent = transform;
		Color startColor = GetComponent<Team> ().color;
		Color endColor = startColor;
		// The line fades from fully transparent at its start to lineAlpha at its end.
		startColor.a = 0;
		endColor.a = lineAlpha;
		line.SetColors (startColor, endColor);

		stopFeedback (null);
	}

	public abstract void drawFeedback (SDEvents.ObjectPanRepeated e);

	public void stopFeedback(SDEvents.OjectPanEnded e)
	{
		// Both ends at outOfViewPos give a zero-length line out of view, which is how the feedback
		// is hidden.
		drawLine (outOfViewPos, outOfViewPos);
	}

	protected void drawLine(Vector2 start, Vector2 end)
	{
		line.SetPosition (0, start);
		line.SetPosition (1, end);
	}
}
