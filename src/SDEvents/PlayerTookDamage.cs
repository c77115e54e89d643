/*
 * Marker event with no data; receivers react to its type only.
 */
namespace SDEvents
{
	public class PlayerTookDamage : Event 
	{
		public PlayerTookDamage ()
		{
		}
	}
}
