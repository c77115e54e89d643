using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from an empty scene and a fresh game state; frames are 0.125 s long.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		SDEventManager.clearBroadcastListeners();
		LevelHandler.isPaused = false;
		HotSeatHandler.currentTeam = 0;
		TouchControl.selected = new GameObject[2];
		Spawned.all.Clear();
	}

	protected static void run(int frames)
	{
		for (int i = 0; i < frames; i++) Engine.RunFrame(0.125f);
	}

	protected static GameObject make(float x, float y, params Type[] components)
	{
		var go = new GameObject("Test");
		go.transform.position = new Vector3(x, y, 0);
		foreach (var type in components) go.AddComponent(type);
		return go;
	}

	// At (0, 0, -10): a screen pixel is 1/60 of a world unit, and the screen's centre (400, 300) is the origin.
	protected static Camera camera()
	{
		var camera = make(0, 0, typeof(Camera)).GetComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	protected static Vector2 screen(float x, float y)
	{
		return new Vector2(400 + 60 * x, 300 + 60 * y);
	}

	protected static void near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
	}
}

/// <summary>
/// Marks a prefab so that the test can count its copies.
/// </summary>
public class Spawned : MonoBehaviour
{
	public static List<Spawned> all = new List<Spawned>();

	void Awake()
	{
		all.Add(this);
	}
}
