using System.Collections.Generic;
using Mimenia.SDK.Items;
using UnityEngine;

/// <summary>
/// The port's desk: the first voyage's reward and the chest that shows a reward is waiting.
/// </summary>
public class DeskShipController : MonoBehaviour
{
	public static DeskShipController Instance { get; private set; }

	public List<Item> FirstReward = new List<Item>();
	public Transform Chest;

	void Awake()
	{
		Instance = this;
	}

	public void ShowReward()
	{
		Chest.gameObject.SetActive(true);
	}

	public void TakeReward()
	{
		Chest.gameObject.SetActive(false);
	}
}
