using UnityEngine;

using SDEvents;

/// <summary>
/// Base for pieces that answer board pans sent to them while they are selected for their team.
/// </summary>
public abstract class TouchControl : SDSystem
{
	// One slot for each of the two hot-seat teams.
	public static GameObject[] selected = new GameObject[2];

	protected void Awake()
	{
		gameObject.registerLocalHandler<BoardPanRepeated>(panHandler);
	}

	protected abstract void panHandler(BoardPanRepeated e);
}
