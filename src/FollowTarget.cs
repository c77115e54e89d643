/*
 * Each physics step pushes the Rigidbody2D toward target, removing only this component once the
 * rigidbody is missing or target is destroyed.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour 
{
	public GameObject target;
	public Vector2 acceleration;

	private void FixedUpdate()
	{
		try
		{
			Vector3 forceDir = (target.transform.position - transform.position).normalized;
			forceDir.x *= acceleration.x;
			forceDir.y *= acceleration.y;
			rigidbody2D.AddForce(forceDir);
		}
		catch(MissingComponentException) 
		{
			Destroy(this);
		}
		catch(MissingReferenceException)
		{
			Destroy(this);
		}
	}
}
