/*
 * Checks timed animations: the mortar shot's arc, camera shake, floating text, the fade-out and
 * fade-in helpers and the smooth camera. Each test steps 0.125 s frames and checks scale,
 * rotation, position or survival at set points of the tween.
 */
using SDEvents;
using SDFrame;
using SDFrame.AnimationHelper;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TweenTests : SceneTest
{
	[Fact]
	public void mortarShotArcsOneVelocityAwayAndBursts()
	{
		var shot = make(1, 1, typeof(SDEventManager), typeof(Rigidbody2D));
		shot.GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0);
		// A float time of 1 s is 8 frames: halfway, after 4, the shot is kinematic, at its largest
		// scale of 2 and turned 180°; after 8 it sits one velocity away, (1, 1) + (2, 0) = (3, 1),
		// at scale 0.5; by frame 12 it is gone.
		shot.AddComponent<MortarShot>().floatTime = 1;

		run(4);
		Assert.True(shot.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(2, shot.transform.localScale.x, 3);
		Assert.Equal(180, shot.transform.localEulerAngles.z, 1);
		run(4);
		near(new Vector3(3, 1, 0), shot.transform.position);
		Assert.Equal(0.5f, shot.transform.localScale.x, 3);
		run(4);
		Assert.False(shot);
	}

	[Fact]
	public void cameraShakeShakesForTheScaledDurationThenRests()
	{
		var shaker = make(0, 0, typeof(SDEventManager), typeof(CameraShaker)).GetComponent<CameraShaker>();
		shaker.defaultDuration = 0.25f;
		// Shakes for 0.25 × 2 = 0.5 s, four frames: the rotation leaves identity during the first
		// three and is back to w = 1 after the fourth.
		shaker.globalDurationFactor = 2;
		shaker.defaultStrength = new Vector3(0, 90, 0);
		run(1);

		shaker.gameObject.messageBroadcast(new CameraShake());
		bool shook = false;
		for (int i = 0; i < 3; i++)
		{
			run(1);
			shook |= shaker.transform.rotation.w < 0.99999f;
		}
		Assert.True(shook);
		run(1);
		Assert.Equal(1, shaker.transform.rotation.w, 6);
	}

	[Fact]
	public void floatingTextPopsUpDriftsAndShrinksAway()
	{
		var canvas = new GameObject(FloatingText.canvasName);
		// The text starts at scale 0, reaches 1 by frame 4, and by frame 8 has drifted from (1, 1,
		// 0) by (0, 2, 0) to (1, 3, 0), shrunk to 0 and been destroyed.
		FloatingText.generate("+5", new Vector3(1, 1, 0), new Vector3(0, 2, 0));
		var text = canvas.transform.GetChild(0);
		Assert.Equal("+5", text.GetComponent<Text>().text);
		Assert.Equal(Vector3.zero, text.localScale);

		var template = make(0, 0);
		template.transform.localScale = new Vector3(2, 2, 2);
		// A template's copy grows to the template's own scale of 2 rather than 1.
		FloatingText.generate(template, Vector3.zero, Vector3.up);
		var copy = GameObject.Find("Test(Clone)").transform;

		run(4);
		near(new Vector3(1, 1, 1), text.localScale);
		near(new Vector3(2, 2, 2), copy.localScale);
		run(4);
		near(new Vector3(1, 3, 0), text.position);
		near(Vector3.zero, text.localScale);
		Assert.False(text.gameObject);
		Assert.False(copy.gameObject);
	}

	[Fact]
	public void fadeOutStripsAtOnceAndDestroysFadeInGrows()
	{
		var go = make(0, 0, typeof(Collider2D), typeof(Collider), typeof(Rigidbody2D), typeof(StarWarsIntro));
		var stripped = make(0, 0, typeof(Rigidbody), typeof(Rigidbody2D));
		go.fadeOutDestroy(0.5f);
		// After one frame the colliders and other behaviours are gone, while Rigidbody2D stays
		// unless removeRigidbodies is set; the object itself is destroyed at 0.5 s, frame 4.
		stripped.fadeOutDestroy(0.5f, removeRigidbodies: true);
		run(1);
		Assert.Null(go.GetComponent<Collider2D>());
		Assert.Null(go.GetComponent<Collider>());
		Assert.Null(go.GetComponent<StarWarsIntro>());
		Assert.NotNull(go.GetComponent<Rigidbody2D>());
		Assert.Null(stripped.GetComponent<Rigidbody>());
		Assert.Null(stripped.GetComponent<Rigidbody2D>());
		run(3);
		Assert.False(go);

		var prefab = new GameObject("Prefab");
		prefab.transform.localScale = new Vector3(2, 2, 2);
		// The copy starts at scale 0 and grows to the prefab's scale of 2 over 0.5 s, placed at
		// the given position.
		make(0, 0, typeof(StarWarsIntro)).GetComponent<StarWarsIntro>().fadeInInstantiate(prefab, 0.5f, new Vector3(1, 0, 0));
		var grown = GameObject.Find("Prefab(Clone)").transform;
		Assert.Equal(Vector3.zero, grown.localScale);
		run(4);
		near(new Vector3(2, 2, 2), grown.localScale);
		near(new Vector3(1, 0, 0), grown.position);
	}

	[Fact]
	public void smoothCameraKeepsItsOffsetAndLeadsWhenAnticipating()
	{
		var player = make(2, 0, typeof(Rigidbody));
		var plain = make(0, 0, typeof(SmoothCamera)).GetComponent<SmoothCamera>();
		var leading = make(0, 0, typeof(SmoothCamera)).GetComponent<SmoothCamera>();
		plain.targetPlayer = leading.targetPlayer = player;
		leading.anticipateMovement = true;
		leading.anticipationScale = 0.5f;
		run(1);

		// Both cameras start 2 left of the player, so after it moves to (5, 1) both come to rest
		// at (3, 1).
		player.transform.position = new Vector3(5, 1, 0);
		run(5);
		near(new Vector3(3, 1, 0), plain.transform.position);
		near(new Vector3(3, 1, 0), leading.transform.position);

		player.rigidbody.velocity = new Vector3(2, 0, 0);
		run(5);
		// With velocity (2, 0, 0) and an anticipation scale of 0.5, the leading camera sits 2 ×
		// 0.5 = 1 unit further along x.
		Assert.Equal(1, leading.transform.position.x - plain.transform.position.x, 3);
	}
}
