/*
 * Marker event with no data; handlers match on its type alone.
 */
namespace SDEvents
{
	public class PlayerDied : Event 
	{
		public PlayerDied ()
		{
		}
	}
}
