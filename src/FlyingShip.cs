using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The port's ship: docked, or away until it is called back by a short flight.
/// </summary>
public class FlyingShip : Vehicle
{
	private const float FLIGHT_TIME = 2.0f;

	public static FlyingShip instance;

	public bool available;
	public long ReturnTime;

	public event EventHandler onReturn;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Brings the ship in for the first time.
	/// </summary>
	public void StartShip()
	{
		Summon(null);
	}

	public void Send()
	{
		available = false;
	}

	public void Summon(Action _onArrived)
	{
		StopAllCoroutines();
		StartCoroutine(FlyBack(_onArrived));
	}

	public void SpeedUp(Action _onArrived)
	{
		Summon(_onArrived);
	}

	private IEnumerator FlyBack(Action _onArrived)
	{
		yield return new WaitForSeconds(FLIGHT_TIME);
		available = true;
		if (onReturn != null)
			onReturn();
		_onArrived.Execute();
	}
}
