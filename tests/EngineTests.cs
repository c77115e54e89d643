/*
 * Checks level-wide behaviour: pausing, level loads, resource icons, vertex recolouring, timed
 * self-removal, persistent music, spawners and a scrolling intro. Each test builds objects with
 * make, steps 0.125 s frames with run, then reads positions, counts or whether objects survive, so
 * every expected number follows from that frame length.
 */
using System.Linq;
using SDEvents;
using SDFrame;
using SDFrame.Movement;
using UnityEngine;
using Xunit;

public class EngineTests : SceneTest
{
	[Fact]
	public void pausingStopsPhysicsAndScaledTimeWhileUpdateRuns()
	{
		var level = make(0, 0, typeof(SDEventManager), typeof(LevelHandler));
		var body = make(0, 0, typeof(Rigidbody2D));
		body.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 0);
		var input = make(0, 0, typeof(SDEventManager), typeof(KeyboardMovementInput));
		int updates = 0;
		input.registerLocalHandler<Movement>(e => updates++);
		// One frame before pausing moves the body 1 × 0.125 and counts the first Movement event.
		run(1);

		level.messageBroadcast(new PausedGame());
		var x = body.transform.position.x;
		run(2);
		Assert.True(LevelHandler.isPaused);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(x, body.transform.position.x);
		// One Movement event per frame, two of them while paused, so updates keep running while
		// physics and scaled time are stopped.
		Assert.Equal(3, updates);

		// A PausedGame carrying true keeps the game paused; the plain message after it turns the
		// pause off, as the first plain one turned it on.
		level.messageBroadcast(new PausedGame(true));
		Assert.True(LevelHandler.isPaused);
		level.messageBroadcast(new PausedGame());
		Assert.False(LevelHandler.isPaused);
		Assert.Equal(1, Time.timeScale);
		run(1);
		Assert.True(body.transform.position.x > x);
	}

	[Fact]
	public void levelLoadBroadcastsLevelLoadedBeforeStartAndDropsOldListeners()
	{
		var old = make(0, 0, typeof(SDEventManager), typeof(LevelHandler));
		int oldHeard = 0;
		old.registerBroadcastHandler<Jump>(e => oldHeard++);
		run(1);

		GameObject level = null;
		int loaded = -1;
		// The assertions below expect LevelLoaded with number 1 to reach a handler registered
		// inside this callback, and the old object to be gone, both by the time LoadLevel returns.
		Engine.LoadLevel(1, () =>
		{
			level = make(0, 0, typeof(SDEventManager), typeof(LevelHandler));
			level.registerBroadcastHandler<LevelLoaded>(e => loaded = e.number);
		});
		Assert.Equal(1, loaded);
		Assert.False(old);

		run(1);
		level.messageBroadcast(new Jump());
		level.messageBroadcast(new PausedGame(true));
		// A listener registered before the load hears nothing afterwards.
		Assert.Equal(0, oldHeard);
		Assert.True(LevelHandler.isPaused);
	}

	[Fact]
	public void resourceDrawerRebuildsCountIconsSpacedAndColoured()
	{
		var prefab = make(0, 0);
		new GameObject("Icon").AddComponent<SpriteRenderer>().transform.parent = prefab.transform;
		var drawer = make(0, 0, typeof(ResourceDrawer)).GetComponent<ResourceDrawer>();
		drawer.transform.localScale = new Vector3(2, 2, 2);
		drawer.resourceUnitPrefab = prefab;
		drawer.alpha = 0.25f;
		drawer.color = new Color(1, 0, 0);

		drawer.count = 5;
		run(1);
		drawer.count = 3;
		run(1);

		var icons = drawer.gameObject.GetComponentsInChildren<SpriteRenderer>();
		Assert.Equal(3, icons.Length);
		Assert.All(icons, icon => Assert.Equal(new Color(1, 0, 0, 0.25f), icon.color));
		Assert.Equal(2f, drawer.transform.GetChild(2).localPosition.x);
	}

	[Fact]
	public void changeVertexColorsPaintsACopyOfTheSharedMesh()
	{
		// With three vertices and no colours, an empty colours array on the shared mesh after
		// painting shows the paint went to a copy.
		var shared = new Mesh { vertices = new Vector3[3] };
		var go = make(0, 0, typeof(MeshFilter));
		go.GetComponent<MeshFilter>().sharedMesh = shared;
		var recolor = go.AddComponent<ChangeVertexColors>();
		recolor.newColor = new Color(0, 1, 0);
		run(1);
		var first = go.GetComponent<MeshFilter>().mesh;
		Assert.Equal(Enumerable.Repeat(new Color(0, 1, 0), 3), first.colors);
		Assert.Empty(shared.colors);
		// Start recolors once and turns it off; turning it on again recolors a new copy.
		Assert.False(recolor.enabled);
		recolor.enabled = true;
		run(1);
		Assert.False(first);
		Assert.NotSame(first, go.GetComponent<MeshFilter>().mesh);
	}

	[Fact]
	public void disposableParticleSystemGoesAfterItsDuration()
	{
		var go = make(0, 0, typeof(ParticleSystem));
		// A duration of 1 s is 8 frames: the object outlives 8 frames and is gone after the 9th.
		go.GetComponent<ParticleSystem>().duration = 1;
		go.AddComponent<DisposableParticleSystem>();
		run(8);
		Assert.True(go);
		run(1);
		Assert.False(go);
	}

	[Fact]
	public void musicPlaysOnceAndSurvivesLevelLoads()
	{
		var music = make(0, 0, typeof(AudioSource));
		music.audio.clip = new AudioClip();
		music.AddComponent<MusicHandler>();
		Assert.True(music.audio.isPlaying);

		GameObject copy = null;
		// The test expects the original music object to survive the load and the new level's copy
		// to be destroyed, so a single source keeps playing.
		Engine.LoadLevel(1, () => copy = make(0, 0, typeof(AudioSource), typeof(MusicHandler)));
		run(1);
		Assert.True(music);
		Assert.False(copy);
	}

	[Fact]
	public void spawnInAreaHidesItselfAndSpawnsInItsBoxAgainAndAgain()
	{
		var prefab = make(0, 0, typeof(Spawned));
		Spawned.all.Clear();
		var area = make(10, 0, typeof(SpriteRenderer));
		// Centred at (10, 0) with scale (4, 2), the area spans x 8 to 12 and y -1 to 1, the ranges
		// checked at the end.
		area.transform.localScale = new Vector3(4, 2, 0);
		var spawner = area.AddComponent<SpawnInArea>();
		spawner.spawnedGO = prefab;
		spawner.number = 3;
		spawner.repeated = true;
		// Once per second is every 8 frames: 3 copies after frame 1, 6 after frame 9, 9 after
		// frame 17.
		spawner.repeatFrequency = 1;

		run(1);
		Assert.False(area.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(3, Spawned.all.Count);
		run(8);
		Assert.Equal(6, Spawned.all.Count);
		run(8);
		Assert.Equal(9, Spawned.all.Count);
		Assert.All(Spawned.all, s => Assert.InRange(s.transform.position.x, 8, 12));
		Assert.All(Spawned.all, s => Assert.InRange(s.transform.position.y, -1, 1));
	}

	[Fact]
	public void spawnOnGridFillsRowsOnTheXZPlane()
	{
		var prefab = make(0, 0, typeof(Spawned));
		Spawned.all.Clear();
		var grid = make(1, 0).AddComponent<SpawnOnGrid>();
		grid.spawnedGO = prefab;
		grid.width = 3;
		grid.height = 2;
		// Copies go row by row: with width 3, copy 4 is column 1 of row 1, at x = 1 + 1 × 2 = 3
		// and z = 1 × 3 = 3, with y left at 0.
		grid.offset = new Vector2(2, 3);
		run(1);

		Assert.Equal(6, Spawned.all.Count);
		near(new Vector3(3, 0, 3), Spawned.all[4].transform.position);
	}

	[Fact]
	public void starWarsIntroMovesAlongItsUpAxis()
	{
		var crawl = make(0, 0, typeof(StarWarsIntro));
		// Turned 90° about z, the up axis points along -x, so the crawl moves left, 0.75 units
		// over four frames (0.5 s).
		crawl.transform.localEulerAngles = new Vector3(0, 0, 90);
		run(4);
		near(new Vector3(-0.75f, 0, 0), crawl.transform.position);
	}

	[Fact]
	public void disposableAudioPlaysAtTheCameraForTheClipsLength()
	{
		var camera = make(5, 5, typeof(Camera));
		DisposableAudio.playSound("Blank");
		var sound = GameObject.Find("DisposableAudio(Clone)");
		Assert.Equal(camera.transform.position, sound.transform.position);
		Assert.True(sound.audio.isPlaying);
		// A 0.25 s clip is two frames: the object survives the first and is gone after the second.
		Assert.Equal(0.25f, sound.audio.clip.length);
		run(1);
		Assert.True(sound);
		run(1);
		Assert.False(sound);

		// An unknown resource name and a null clip both create no sound object.
		DisposableAudio.playSound("Missing");
		DisposableAudio.playSound((AudioClip)null);
		Assert.Null(GameObject.Find("DisposableAudio(Clone)"));
	}
}
