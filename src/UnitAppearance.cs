using UnityEngine;

/// <summary>
/// How a unit looks: its animator and the idle states it plays when it stops.
/// </summary>
public class UnitAppearance : MonoBehaviour
{
	public Animator animator;
	public string[] IdleAnimationStates = { "Idle" };

	public void OnStop()
	{
		animator.CrossFade(IdleAnimationStates.GetRandom(), 0.1f);
	}
}
