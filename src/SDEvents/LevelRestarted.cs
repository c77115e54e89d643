/*
 * Marker event with no data, dispatched by its type alone.
 */
namespace SDEvents
{
	public class LevelRestarted : Event 
	{
		public LevelRestarted ()
		{
		}
	}
}
