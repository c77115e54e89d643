/*
 * Pause request: true or false sets the state, and null makes LevelHandler toggle it.
 */
using UnityEngine;

namespace SDEvents
{
	public class PausedGame : Event 
	{
		public bool? paused;

		public PausedGame (bool? paused = null)
		{
			this.paused = paused;
		}
	}
}
