/*
 * Base for projectiles: a local Damage event becomes Killed, and Killed spawns the optional
 * destroyGO effect at the current position, plays destroySound and fades the object out over half
 * a second.
 */
using SDFrame;
using SDFrame.AnimationHelper;
using DG.Tweening;

public class Projectile : SDSystem 
{
	public UnityEngine.GameObject destroyGO;
	public UnityEngine.AudioClip destroySound;

	/// <summary>
	/// LinearProjectile compares against this so a shot ignores the object that fired it.
	/// </summary>
	[UnityEngine.HideInInspector]
	public UnityEngine.GameObject createdBy;

	protected void Start()
	{
		gameObject.registerLocalHandler<SDEvents.Damage> (delegate(SDEvents.Damage e) {
			gameObject.messageLocal(new SDEvents.Killed());
		});

		gameObject.registerLocalHandler<SDEvents.Killed> (die);
	}

	protected void die(SDEvents.Killed e)
	{
		if (destroyGO) 
		{
			UnityEngine.Object.Instantiate (destroyGO, transform.position, UnityEngine.Quaternion.identity);
		}
		DisposableAudio.playSound(destroySound, this.transform);
		gameObject.fadeOutDestroy(0.5f);
	}
}
