using System;
using Mimenia.SDK.Tools.Extensions;
using UnityEngine;

/// <summary>
/// Walks its object over the map: to a point, or from one random point of an area to the next.
/// </summary>
public class Unit : MonoBehaviour
{
	public float Speed = 2.0f;
	public Transform appearanceNode;
	[NonSerialized]
	public UnitAppearance appearance;

	/// <summary>
	/// Raised whenever it stops.
	/// </summary>
	public event Action<Unit> OnStop;

	public bool IsMoving { get; protected set; }

	protected bool wandering;
	private Vector3 target;
	private Bounds area;

	public void MoveAroundGlobal(Vector3 _centre, Vector2 _size)
	{
		area = new Bounds(_centre, new Vector3(_size.x, 0, _size.y));
		wandering = true;
		target = area.GetRandomPoint();
		IsMoving = true;
	}

	public void MoveTo(Vector3 _point)
	{
		wandering = false;
		target = _point;
		IsMoving = true;
	}

	public void StopWalking()
	{
		if (!IsMoving)
			return;
		IsMoving = false;
		wandering = false;
		if (appearance != null)
			appearance.OnStop();
		OnStop.Execute(this);
	}

	void Update()
	{
		if (!IsMoving)
			return;
		Vector3 way = target - transform.position;
		float step = Speed * Time.deltaTime;
		if (way.magnitude > step)
		{
			transform.position = transform.position + way / way.magnitude * step;
			return;
		}
		transform.position = target;
		if (wandering)
			target = area.GetRandomPoint();
		else
			StopWalking();
	}
}
