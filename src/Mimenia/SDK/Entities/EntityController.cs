using UnityEngine;

namespace Mimenia.SDK.Entities
{
	/// <summary>
	/// The game's start for the map: it makes the player and the entities.
	/// </summary>
	public class EntityController : MonoBehaviour
	{
		public Player Player { get; private set; }

		void Awake()
		{
			Player = new Player();
			Player.Current = Player;
		}
	}
}
