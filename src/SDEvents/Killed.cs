/*
 * Marker event with no data; only its type carries meaning.
 */
namespace SDEvents
{
	public class Killed : Event 
	{
		public Killed ()
		{
		}
	}
}
