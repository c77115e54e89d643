// The host's part: builds one small board scene from the game's components, feeds it input, runs frames with the
// stand-in engine and prints what the components did.
using System;
using TouchScript.Gestures.Simple;
using UnityEngine;

static class Program
{
	const float frame = 0.02f;

	static void run(int frames)
	{
		for (int i = 0; i < frames; i++) Engine.RunFrame(frame);
	}

	static GameObject piece(string name, int team, Vector3 position, GameObject linePrefab)
	{
		var go = new GameObject(name) { layer = (int)BoardLayerMask.board };
		go.transform.position = position;
		go.AddComponent<SDEventManager>();
		go.AddComponent<Team>().team = team;
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<Collider2D>();
		go.AddComponent<MovementTouchControl>();
		go.AddComponent<SimplePanGesture>();
		go.AddComponent<LineShooterFeedback>().lineRendererPrefab = linePrefab;
		return go;
	}

	static void Main()
	{
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		var level = new GameObject("Level");
		level.AddComponent<SDEventManager>();
		level.AddComponent<LevelHandler>();
		level.AddComponent<PCOnlyRotation>();
		var board = new GameObject("Board");
		board.AddComponent<BoardTapHandler>().team = 0;
		var boardPan = board.AddComponent<SimplePanGesture>();
		var linePrefab = new GameObject("Line");
		linePrefab.AddComponent<LineRenderer>();
		var red = piece("Red", 0, new Vector3(-2, 0, 0), linePrefab);
		var blue = piece("Blue", 1, new Vector3(2, 0, 0), linePrefab);
		blue.registerLocalHandler<SDEvents.Damage>(e => Console.WriteLine("Blue took {0} damage", e.amount));
		run(1);

		// A right click on Red (screen pixels: 60 to a world unit, the centre at 400, 300) selects it.
		Input.mousePosition = new Vector3(280, 300, 0);
		Input.Set("mouse 1", 1);
		run(1);
		Input.Set("mouse 1", 0);
		run(1);
		Console.WriteLine("Selected for team 0: {0}", TouchControl.selected[0].name);

		for (int x = 400; x <= 420; x += 10)
		{
			boardPan.Move(new Vector2(x, 300));
			run(1);
		}
		boardPan.End();
		run(10);
		Console.WriteLine("Red after the board pan: {0}, velocity {1}", red.transform.position, red.GetComponent<Rigidbody2D>().velocity);

		var aim = red.GetComponent<SimplePanGesture>();
		aim.Move(new Vector2(520, 300));
		var line = red.transform.GetChild(0).GetComponent<LineRenderer>();
		Console.WriteLine("Aim line: {0} to {1}", line.positions[0], line.positions[1]);
		aim.End();

		var shot = new GameObject("Shot");
		shot.transform.position = red.transform.position;
		shot.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		shot.AddComponent<SDEventManager>();
		shot.AddComponent<Team>().team = 0;
		shot.AddComponent<Rigidbody2D>().velocity = (blue.transform.position - red.transform.position).normalized * 10;
		shot.AddComponent<Collider2D>().isTrigger = true;
		var projectile = shot.AddComponent<LinearProjectile>();
		projectile.damage = 10;
		projectile.createdBy = red;
		projectile.destroySound = Resources.Load("Blank") as AudioClip;
		run(50);
		Console.WriteLine("Shot removed: {0}", shot == null);

		level.messageBroadcast(new SDEvents.PausedGame());
		var before = red.transform.position;
		run(20);
		Console.WriteLine("Paused: {0}, Red stood still: {1} at {2}", LevelHandler.isPaused, red.transform.position.x == before.x, red.transform.position);
	}
}
