/*
 * Records the object's starting scale on Awake and offers a coroutine that lifts a target along an
 * offset, then puts it back exactly.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Hops objects up by an offset and back down.
/// </summary>
public class AnimJumping : MonoBehaviour
{
	private const float		JUMP_DURATION		= 0.4f;

	public float			JumpHeight			= 1.0f;
	public bool				JumpInLocalSpace;

	protected Vector3		baseScale;

	protected virtual void Awake()
	{
		baseScale			= transform.localScale;
	}

	protected virtual void OnEnable()
	{
	}

	public IEnumerator JumpAnimation(Transform _target, Vector3 _offset)
	{
		Vector3 start		= _target.localPosition;
		for (float time = 0.0f; time < JUMP_DURATION; time += Time.deltaTime)
		{
			// The offset follows a half sine: at 0.2 seconds, sin(π/2) gives the full offset.
			_target.localPosition	= start + _offset * Mathf.Sin(time / JUMP_DURATION * Mathf.PI);
			yield return null;
		}
		_target.localPosition	= start;
	}
}
