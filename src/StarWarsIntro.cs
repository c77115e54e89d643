/*
 * Scrolls the object along its local up axis at 1.5 units per second, independent of frame rate.
 */
using UnityEngine;

public class StarWarsIntro : MonoBehaviour 
{
	private void Update()
	{
		transform.position += transform.up * Time.deltaTime * 1.5f;
	}
}
