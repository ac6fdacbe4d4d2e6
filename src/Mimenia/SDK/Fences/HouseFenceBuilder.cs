/*
 * A scene-wide instance that toggles a clicked fence: a door goes back to a fence, and a fence
 * joins the door list only when SetDoor reports success.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Fences
{
	/// <summary>
	/// Turns fences into doors and back.
	/// </summary>
	public class HouseFenceBuilder : MonoBehaviour
	{
		public static HouseFenceBuilder Instance { get; private set; }

		private List<FenceView> doors = new List<FenceView>();

		void Awake()
		{
			Instance = this;
		}

		public void OnClick(FenceView _fence)
		{
			if (doors.Remove(_fence))
				_fence.SetFence();
			else if (_fence.SetDoor())
				doors.Add(_fence);
		}
	}
}
