/*
 * Moves a mortar round by tweens instead of physics: it spins forever, glides over floatTime to
 * where its starting velocity would carry it in one second, swells to twice size then shrinks to
 * half, and damages itself on arrival.
 */
using SDFrame;
using DG.Tweening;

public class MortarShot : Projectile 
{
	public float floatTime;

	private void Start()
	{
		base.Start ();

		transform.DORotate (UnityEngine.Vector3.forward * 360, 1f, RotateMode.LocalAxisAdd).SetEase (Ease.Linear).SetLoops(-1);
		transform.DOMove (transform.position + (UnityEngine.Vector3)(rigidbody2D.velocity), floatTime, false)
			.SetEase(Ease.InOutSine)
			.OnComplete(delegate{gameObject.messageLocal(new SDEvents.Damage(100));});

		DOTween.Sequence ()
			.Append(transform.DOScale(new UnityEngine.Vector3(2f, 2f, 2f), floatTime / 2))
			.SetEase(Ease.InOutSine)
			.Append(transform.DOScale(new UnityEngine.Vector3(0.5f, 0.5f, 0.5f), floatTime / 2))
			.SetEase(Ease.InOutSine);

		// Velocity is read above before the body stops being moved by physics.
		rigidbody2D.isKinematic = true;
	}
}
