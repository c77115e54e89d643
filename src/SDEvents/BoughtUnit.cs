namespace SDEvents
{
	public class BoughtUnit : Event
	{
		public BoughtUnit()
		{
		}
	}
}
