/*
 * Marker event without fields; receivers match on its type.
 */
namespace SDEvents
{
	public class OjectPanEnded : Event
	{
		public OjectPanEnded()
		{
		}
	}
}
