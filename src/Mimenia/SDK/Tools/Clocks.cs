using System;
using UnityEngine;

namespace Mimenia.SDK.Tools
{
	public static class Clocks
	{
		private static readonly long start = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

		/// <summary>
		/// Seconds: the Unix time at start plus the game's time since.
		/// </summary>
		public static long time
		{
			get { return start + (long)Time.time; }
		}
	}
}
