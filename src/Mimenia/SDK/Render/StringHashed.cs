using System;
using UnityEngine;

namespace Mimenia.SDK.Render
{
	/// <summary>
	/// An animator state's name and its hash.
	/// </summary>
	[Serializable]
	public class StringHashed
	{
		public string Name;

		public int Hash
		{
			get { return Animator.StringToHash(Name); }
		}
	}
}
