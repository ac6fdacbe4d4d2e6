using UnityEngine;

namespace Mimenia.SDK.Entities
{
	public static class ClickerObjectBase
	{
		/// <summary>
		/// The effect's art is missing, so a blank object of that name stands there for a second.
		/// </summary>
		public static void PlayPuff(Vector3 _position, string _effect)
		{
			var puff = new GameObject(_effect);
			puff.transform.position = _position;
			puff.AddComponent<ObjectParticle>();
		}
	}
}
