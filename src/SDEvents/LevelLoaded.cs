/*
 * Broadcast by LevelHandler after a scene load, carrying the level index.
 */
using UnityEngine;

namespace SDEvents
{
	public class LevelLoaded : Event 
	{
		public int number;

		public LevelLoaded (int number)
		{
			this.number = number;
		}
	}
}
