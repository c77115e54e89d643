/*
 * Health report; normalizedHealth divides health by maxHealth, e.g. 30 of 120 gives 0.25.
 */
namespace SDEvents
{
	public class NewLife : Event 
	{
		public float health;
		public float maxHealth;

		public NewLife (float health, float maxHealth)
		{
			this.health = health;
			this.maxHealth = maxHealth;
		}

		public float normalizedHealth
		{
			get
			{
				return health/maxHealth;
			}
		}
	}
}
