/*
 * A gift box that bounces while waiting and throws off its lid when opened. SetIdle stops all
 * coroutines and restores the saved part positions, scale and visible lid. OnEnable, SetJumping
 * and OpenUp each call it first, so every animation starts from the same pose. OpenUp squashes the
 * base, launches a bouncing particle copy of the lid and hides the real lid until the next
 * SetIdle.
 */
using System.Collections;
using UnityEngine;

public class ChristmasTreePresent : AnimJumping
{
	public Transform	Bottom;
	public Transform	Top;

	private Vector3		bottomStartPosition;
	private Vector3		topStartPosition;

	protected override void Awake()
	{
		base.Awake();

		// Rest positions are captured once, before any coroutine moves the parts, so SetIdle
		// always has a pose to return to.
		bottomStartPosition	= Bottom.localPosition;
		topStartPosition	= Top.localPosition;
	}

	public void SetIdle()
	{
		// Coroutines stop first so that a running jump cannot move the parts again after they are
		// reset.
		StopAllCoroutines();

		Bottom.localPosition				= bottomStartPosition;
		transform.localScale				= baseScale;
		Top.localPosition					= topStartPosition;
		Top.gameObject.SetActive(true);
	}

	protected override void OnEnable()
	{
		SetIdle();
		base.OnEnable();

		// On enable only the lid hops, at 30% of JumpHeight; the whole box jumps only through
		// SetJumping.
		StartCoroutine(JumpAnimation(Top, Vector3.up * JumpHeight * 0.3f));
	}

	public void SetJumping()
	{
		SetIdle();

		StartCoroutine(JumpAnimation(transform, (JumpInLocalSpace ? transform.up : Vector3.up) * JumpHeight));
		StartCoroutine(JumpAnimation(Top, Vector3.up * JumpHeight * 0.3f));
	}

	public Coroutine OpenUp()
	{
		SetIdle();

		return StartCoroutine(ROpenUp());
	}
	protected IEnumerator ROpenUp()
	{
		var bottomScale						= Bottom.transform.localScale;
		// The loop waits while this tween component stays enabled, so the rebound tween starts
		// only after the squash ends.
		TweenScaleMulti twn					= TweenScaleMulti.Begin(Bottom.gameObject, 0.4f, bottomScale, Vector3.one, new Vector3(1.1f, 0.75f, 1.1f));
		while(twn.enabled) yield return null;

		TweenScaleMulti.Begin(Bottom.gameObject, 0.1f, bottomScale, new Vector3(1.1f, 0.85f, 1.1f), new Vector3(0.95f, 1.1f, 0.95f), Vector3.one);

		GameObject topCopy					= Instantiate(Top.gameObject);
		Transform topTransform				= topCopy.transform;
		// Parenting to Top with zeroed local values and then detaching with world position kept
		// places the copy exactly on the lid, outside the box hierarchy.
		topTransform.SetParent(Top, false);
		topTransform.localPosition			= Vector3.zero;
		topTransform.localScale				= Vector3.one;
		topTransform.localRotation			= Quaternion.identity;
		topTransform.SetParent(null, true);

		ObjectParticle prt					= topCopy.AddComponent<ObjectParticle>();
		prt.UseBounce						= true;
		prt.Life							= Random.Range(1.3f, 2.0f);
		prt.AngleSpeed						= new Vector3(0.0f, 0.0f, Random.Range(-270.0f, 270.0f));
		prt.Speed							= Vector3.up * 6.0f + new Vector3(2.0f, 0.0f, 2.0f).RandomXZ(-1.0f, 1.0f);
		prt.Gravity							= Vector3.down * 9.81f;

		// The real lid stays hidden until SetIdle runs again.
		Top.gameObject.SetActive(false);
	}
}
