using UnityEngine;

/// <summary>
/// Removes its object once the attached particle system's duration has passed.
/// </summary>
public class DisposableParticleSystem : MonoBehaviour {

	// Use this for initialization
	void Start() 
	{
		Destroy(this.gameObject, particleSystem.duration);
	}
}
