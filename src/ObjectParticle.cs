using UnityEngine;

/// <summary>
/// Moves and turns an object each frame under gravity, bouncing off its start height if asked,
/// and destroys it when its life ends.
/// </summary>
public class ObjectParticle : MonoBehaviour
{
	public bool				UseBounce;
	public float			Life				= 1.0f;
	public Vector3			AngleSpeed;
	public Vector3			Speed;
	public Vector3			Gravity;

	private float			floor;

	void Awake()
	{
		floor				= transform.position.y;
	}

	void Update()
	{
		float delta			= Time.deltaTime;
		Speed				= Speed + Gravity * delta;
		Vector3 position	= transform.position + Speed * delta;
		if (UseBounce && position.y < floor)
		{
			// Bounces back with half its speed.
			position.y		= floor;
			Speed.y			= -Speed.y * 0.5f;
		}
		transform.position	= position;
		transform.localRotation	= transform.localRotation * Quaternion.Euler(AngleSpeed * delta);

		Life				-= delta;
		if (Life <= 0.0f)
			Destroy(gameObject);
	}
}
