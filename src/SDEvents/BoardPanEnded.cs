/*
 * Marker event sent to a selected piece when its pan ends.
 */
namespace SDEvents
{
	public class BoardPanEnded : Event
	{
		public BoardPanEnded()
		{
		}
	}
}
