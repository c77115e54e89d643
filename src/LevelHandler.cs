/*
 * Scene-level system that publishes itself as a static singleton, broadcasts LevelLoaded after
 * each scene load and drives pausing through Time.timeScale. Its LevelLoaded handler empties the
 * shared broadcast table, which drops every broadcast listener, its own pause handler included.
 */
using UnityEngine;

public class LevelHandler : SDSystem
{
	private static LevelHandler _singleton = null;
	public static LevelHandler singleton { get{ return _singleton;}}

	private static bool _isPaused;
	public static bool isPaused
	{ 
		get
		{ 
			return _isPaused;
		} 
		set
		{
			_isPaused = value;

			if(value)
			{
				Time.timeScale = 0f;
			}
			else
			{
				Time.timeScale = 1f;
			}
		}
	} 

	void Awake()
	{
		_singleton = this;
		gameObject.registerBroadcastHandler<SDEvents.LevelLoaded>(levelLoadedHandler);
	}

	void Start()
	{
		gameObject.registerBroadcastHandler<SDEvents.PausedGame>(pausedHandler);
	}

	void OnLevelWasLoaded(int level)
	{
		gameObject.messageBroadcast(new SDEvents.LevelLoaded(level));
	}

	private void levelLoadedHandler(SDEvents.LevelLoaded e)
	{
		SDEventManager.clearBroadcastListeners();
	}

	private void pausedHandler(SDEvents.PausedGame e)
	{

		// Null toggles the state, e.g. paused false becomes true and timeScale becomes 0.
		if(e.paused == null)
		{
			isPaused = !isPaused;
		}
		else
		{
			isPaused = (bool)e.paused;
		}
	}
}
