/*
 * Plays out board mechanics: turn-gated panning and mouse dragging, aim lines for line and mortar
 * shooters, projectile hits, following, keyboard movement and jumping. piece builds a team unit
 * with events, a pan gesture, a 2D body and a collider on the board layer; projectile makes that
 * collider a trigger so Physics2D.step raises OnTriggerEnter2D on overlap. World points reach
 * gestures and the mouse through screen, at 60 pixels per unit from the screen's centre.
 */
using System.Collections.Generic;
using SDEvents;
using SDFrame.Movement;
using TouchScript.Gestures.Simple;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
	static GameObject piece(float x, float y, int team, params System.Type[] components)
	{
		var go = make(x, y, typeof(SDEventManager), typeof(SimplePanGesture), typeof(Team), typeof(Rigidbody2D), typeof(Collider2D));
		go.layer = (int)BoardLayerMask.board;
		go.GetComponent<Team>().team = team;
		foreach (var type in components) go.AddComponent(type);
		return go;
	}

	static GameObject projectile(float x, float y, int team, float damage, GameObject createdBy)
	{
		var go = piece(x, y, team);
		// Physics2D.step reports an overlap only when at least one of the pair is a trigger.
		go.GetComponent<Collider2D>().isTrigger = true;
		var shot = go.AddComponent<LinearProjectile>();
		shot.damage = damage;
		shot.createdBy = createdBy;
		return go;
	}

	[Fact]
	public void boardPansPushTheSelectedPieceOnlyOnItsTurn()
	{
		camera();
		var board = make(0, 0, typeof(BoardTapHandler), typeof(SimplePanGesture));
		var red = piece(0, 0, 0, typeof(MovementTouchControl));
		int pans = 0;
		red.registerLocalHandler<BoardPanRepeated>(e => pans++);
		run(1);
		var pan = board.GetComponent<SimplePanGesture>();

		pan.Move(screen(0, 0));
		TouchControl.selected[0] = red;
		// On team 1's turn the move below produces no pan even though red is selected; the next
		// move, on team 0's turn, pushes once.
		HotSeatHandler.currentTeam = 1;
		pan.Move(screen(1, 0));
		Assert.Equal(0, pans);

		HotSeatHandler.currentTeam = 0;
		pan.Move(screen(2, 0));
		Assert.Equal(1, pans);
		// The world delta of one unit times an acceleration of 300, as a force over a 0.125 s step.
		near(new Vector3(37.5f, 0, 0), red.GetComponent<Rigidbody2D>().velocity);
	}

	[Fact]
	public void aPanWithoutAGestureMovesThePieceToTheTargetOnItsTurn()
	{
		var red = piece(0, 0, 0, typeof(MovementTouchControl));
		// Kinematic, so velocity never moves it, but the target set by MovePosition is still
		// applied in Physics2D.step.
		red.GetComponent<Rigidbody2D>().isKinematic = true;
		HotSeatHandler.currentTeam = 1;
		red.messageLocal(new BoardPanRepeated(new Vector2(3, 4)));
		run(1);
		near(Vector3.zero, red.transform.position);

		HotSeatHandler.currentTeam = 0;
		red.messageLocal(new BoardPanRepeated(new Vector2(3, 4)));
		run(1);
		near(new Vector3(3, 4, 0), red.transform.position);
	}

	[Fact]
	public void rightMouseButtonSelectsDragsAndReleasesAPieceUntilItIsDestroyed()
	{
		camera();
		make(0, 0, typeof(PCOnlyRotation));
		var blue = piece(1, 0, 1, typeof(MovementTouchControl));
		int ended = 0;
		blue.registerLocalHandler<BoardPanEnded>(e => ended++);
		HotSeatHandler.currentTeam = 1;

		Input.mousePosition = screen(1, 0);
		// Pressing over blue at world (1, 0) on team 1's turn selects it into slot 1.
		Input.Set("mouse 1", 1);
		run(1);
		Assert.Same(blue, TouchControl.selected[1]);

		Input.mousePosition = screen(2, 1);
		run(2);
		near(new Vector3(2, 1, 0), blue.transform.position);

		// Releasing sends one BoardPanEnded.
		Input.Set("mouse 1", 0);
		run(1);
		Assert.Equal(1, ended);

		Input.Set("mouse 1", 1);
		run(1);
		// With the held piece destroyed before release, the release sends no further
		// BoardPanEnded.
		Object.Destroy(blue);
		run(1);
		Input.Set("mouse 1", 0);
		run(1);
		Assert.Equal(1, ended);
	}

	[Fact]
	public void lineAimStepsPastItsTeamToTheFirstOtherCollider()
	{
		camera();
		var linePrefab = make(0, 0, typeof(LineRenderer));
		var red = piece(0, 0, 0);
		red.GetComponent<Team>().color = new Color(1, 0, 0);
		red.AddComponent<LineShooterFeedback>().lineRendererPrefab = linePrefab;
		// The own-team piece at x 2 is passed over; the enemy at x 4 is the first other hit, its
		// unit box entered at 4 - 0.5 = 3.5.
		piece(2, 0, 0);
		piece(4, 0, 1);
		piece(6, 0, 1);
		run(1);
		var line = red.transform.GetChild(0).GetComponent<LineRenderer>();
		Assert.Equal(new Color(1, 0, 0, 0), line.startColor);
		Assert.Equal(new Color(1, 0, 0, 0.4f), line.endColor);

		var pan = red.GetComponent<SimplePanGesture>();
		pan.Move(screen(4, 0));
		near(Vector3.zero, line.positions[0]);
		near(new Vector3(3.5f, 0, 0), line.positions[1]);

		pan.End();
		// Once the pan ends, the line's end is parked at (100, 100, 0).
		near(new Vector3(100, 100, 0), line.positions[1]);
	}

	[Fact]
	public void lineAimDrawsNothingOffTurnOrWithNoHitAndFollowsMessagesOnceBought()
	{
		camera();
		var linePrefab = make(0, 0, typeof(LineRenderer));
		var red = piece(0, 0, 0);
		red.AddComponent<LineShooterFeedback>().lineRendererPrefab = linePrefab;
		piece(4, 0, 1);
		run(1);
		var line = red.transform.GetChild(0).GetComponent<LineRenderer>();
		var pan = red.GetComponent<SimplePanGesture>();

		pan.Move(screen(0, 4));
		HotSeatHandler.currentTeam = 1;
		pan.Move(screen(4, 0));
		near(new Vector3(100, 100, 0), line.positions[1]);

		HotSeatHandler.currentTeam = 0;
		// Before BoughtUnit, a pan message on its turn still leaves the line parked; after it, the
		// same message draws to the enemy's edge at 3.5.
		red.messageLocal(new ObjectPanRepeated(pan));
		near(new Vector3(100, 100, 0), line.positions[1]);
		red.messageLocal(new BoughtUnit());
		red.messageLocal(new ObjectPanRepeated(pan));
		near(new Vector3(3.5f, 0, 0), line.positions[1]);
		red.messageLocal(new OjectPanEnded());
		near(new Vector3(100, 100, 0), line.positions[1]);
	}

	[Fact]
	public void mortarAimRunsProjectileSpeedAlongUpOnItsTurn()
	{
		camera();
		var red = piece(1, 0, 0, typeof(Shooter));
		red.GetComponent<Shooter>().projectileSpeed = 3;
		red.AddComponent<MortarShooterFeedback>().lineRendererPrefab = make(0, 0, typeof(LineRenderer));
		// Turned 90° about z, up is -x: on its turn the aim runs 3 units, the projectile speed,
		// from (1, 0) to (-2, 0), and off turn it stays parked.
		red.transform.localEulerAngles = new Vector3(0, 0, 90);
		run(1);
		var line = red.transform.GetChild(0).GetComponent<LineRenderer>();
		var pan = red.GetComponent<SimplePanGesture>();

		HotSeatHandler.currentTeam = 1;
		pan.Move(screen(0, 0));
		near(new Vector3(100, 100, 0), line.positions[1]);
		HotSeatHandler.currentTeam = 0;
		pan.Move(screen(0, 0));
		near(new Vector3(1, 0, 0), line.positions[0]);
		near(new Vector3(-2, 0, 0), line.positions[1]);
	}

	[Fact]
	public void linearProjectileHitsTheFirstEnemyAndDies()
	{
		var red = piece(0, 0, 0);
		var ally = piece(0, 1, 0);
		var blue = piece(0, 2, 1);
		var taken = new List<string>();
		red.registerLocalHandler<Damage>(e => taken.Add("red"));
		ally.registerLocalHandler<Damage>(e => taken.Add("ally"));
		blue.registerLocalHandler<Damage>(e => taken.Add("blue " + e.amount));
		var shot = projectile(0, 0, 0, 5, red);
		var projectileSettings = shot.GetComponent<LinearProjectile>();
		projectileSettings.destroyGO = new GameObject("Spark");
		projectileSettings.destroySound = (AudioClip)Resources.Load("Blank");
		// At 8 units per second the shot moves 1 unit a frame: frame 1 puts it on the ally at y 1,
		// which takes nothing, and frame 2 on the enemy at y 2, where the spark appears.
		shot.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 8);

		run(1);
		Assert.Equal(90, shot.transform.localEulerAngles.z, 3);
		run(1);
		Assert.Equal(new[] { "blue 5" }, taken);
		near(new Vector3(0, 2, 0), GameObject.Find("Spark(Clone)").transform.position);
		Assert.True(GameObject.Find("DisposableAudio(Clone)"));
		run(3);
		Assert.False(shot);
	}

	[Fact]
	public void aProjectileMeetingAnotherLosesTheOthersDamage()
	{
		var a = projectile(0, 0, 0, 3, null);
		// At 0.5 apart the unit boxes overlap (0.5 × 2 < 1 + 1), so each projectile takes the
		// other's damage, a 7 and b 3, even though b names a as its creator.
		var b = projectile(0.5f, 0, 1, 7, a);
		var aTook = new List<float>();
		var bTook = new List<float>();
		a.registerLocalHandler<Damage>(e => aTook.Add(e.amount));
		b.registerLocalHandler<Damage>(e => bTook.Add(e.amount));
		run(1);
		Assert.Equal(new[] { 7f }, aTook);
		Assert.Equal(new[] { 3f }, bTook);
	}

	[Fact]
	public void followTargetPushesTowardTheTargetUntilItIsGone()
	{
		var target = make(3, 4);
		var follower = make(0, 0, typeof(Rigidbody2D));
		var follow = follower.AddComponent<FollowTarget>();
		follow.target = target;
		follow.acceleration = new Vector2(10, 20);
		var lone = make(0, 0).AddComponent<FollowTarget>();
		lone.target = target;

		run(1);
		// Toward (3, 4) the unit direction is (0.6, 0.8); times acceleration (10, 20) per axis
		// gives (6, 16), which as a force over 0.125 s adds (0.75, 2).
		near(new Vector3(0.75f, 2, 0), follower.GetComponent<Rigidbody2D>().velocity);
		// A FollowTarget on an object without a Rigidbody2D is gone after one frame.
		Assert.False(lone);

		Object.Destroy(target);
		run(2);
		Assert.False(follow);
	}

	[Fact]
	public void keyboardMovesTheBodyOnThePlaneForOneStep()
	{
		var body = make(0, 0, typeof(SDEventManager), typeof(KeyboardMovementInput), typeof(PlaneMovementManager));
		body.GetComponent<PlaneMovementManager>().acceleration = new Vector2(2, 2);
		Input.Set("Horizontal", 1);
		Input.Set("Vertical", 1);
		run(1);
		Input.Set("Horizontal", 0);
		Input.Set("Vertical", 0);
		run(2);
		// One frame of input (1, 1), normalized to (0.7071, 0.7071) and times acceleration 2,
		// lands on x and z; the two idle frames leave it unchanged.
		near(new Vector3(1.4142f, 0, 1.4142f), body.rigidbody.velocity);
	}

	[Fact]
	public void jumpOnlyWithGroundCloseBelow()
	{
		var body = make(0, 0, typeof(SDEventManager), typeof(KeyboardMovementInput), typeof(PlaneMovementManager));
		var mover = body.GetComponent<PlaneMovementManager>();
		mover.jumpForce = 5;
		mover.groundTouchDistance = 1;
		var ground = make(0, -3, typeof(Collider));
		ground.transform.localScale = new Vector3(10, 1, 10);
		run(1);

		Input.Set("Jump", 1);
		run(2);
		// Ground at y -3 with height 1 has its top at -2.5, 2.5 below the body and beyond the
		// touch distance of 1, so the press does not jump.
		Assert.Equal(0, body.rigidbody.velocity.y);

		Input.Set("Jump", 0);
		// Now the top is at -0.5, only 0.5 below, so the next press sets the upward velocity to
		// the jump force of 5.
		ground.transform.position = new Vector3(0, -1, 0);
		run(1);
		Input.Set("Jump", 1);
		run(2);
		Assert.Equal(5, body.rigidbody.velocity.y, 3);
	}
}
