using UnityEngine;

public class Shooter : MonoBehaviour
{
	public float projectileSpeed;
}
