/*
 * Event with a direction; the parameterless constructor leaves it zero.
 */
using UnityEngine;

namespace SDEvents
{
	public class Movement : Event 
    {
        public Vector3 dir;

		public Movement ()
		{
		}

        public Movement(Vector3 dir)
        {
            this.dir = dir;
        }
	}
}
