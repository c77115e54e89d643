/*
 * Event carrying a float damage amount fixed at construction.
 */
using UnityEngine;

namespace SDEvents
{
	public class Damage : Event 
	{
		public float amount;

		public Damage (float amount)
		{
			this.amount = amount;
		}
	}
}
