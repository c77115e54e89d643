/*
 * Ends a projectile when it touches anything other than its creator that is not on its team, first
 * sending Damage to that object when its events() is non-null, and keeps the sprite turned toward
 * its flight direction.
 */
using SDFrame;
using UnityEngine;

public class LinearProjectile : Projectile
{
	public float damage;

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject != createdBy)
		{
			if (other.GetComponent<Team>() == null || other.GetComponent<Team>().team != GetComponent<Team>().team)
			{
				if (other.gameObject.events() != null)
				{
					other.gameObject.messageLocal(new SDEvents.Damage(damage));
				}

				LinearProjectile linearProjectile = other.gameObject.GetComponent<LinearProjectile>();

				if (linearProjectile != null) 
				{
					gameObject.messageLocal(new SDEvents.Damage (linearProjectile.damage));
				} 
				else
				{
					gameObject.messageLocal (new SDEvents.Killed ());
				}
			}
		}
	}

	protected void Update()
	{
		// Example: velocity (0, 1) gives an angle of 90 degrees, so the sprite's x axis points up.
		float ang = Mathf.Atan2 (rigidbody2D.velocity.y, rigidbody2D.velocity.x);
		transform.localEulerAngles = new Vector3 (0, 0, ang * Mathf.Rad2Deg);

	}
}
