/*
 * Keeps one music player across scene loads: the first instance plays and persists, and later
 * copies destroy themselves.
 */
using UnityEngine;

public class MusicHandler : MonoBehaviour 
{
	private static MusicHandler _instance = null;
	public static MusicHandler instance { get {return _instance;} }

	void Awake()
	{
		if(_instance != null && _instance != this)
		{
			Destroy (this.gameObject);
			return;
		}

		_instance = this;
		audio.Play();

		DontDestroyOnLoad(this.gameObject);
	}
}
