/*
 * Task definitions, read once on first use from the TaskDatabase text resource by JsonUtility;
 * lookups scan the list and give null for an unknown id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Quests
{
	[Serializable]
	public class TaskDatabase
	{
		private static TaskDatabase loaded;

		public List<TaskData> tasks = new List<TaskData>();

		public static TaskDatabase instance
		{
			get
			{
				if (loaded == null)
					loaded = JsonUtility.FromJson<TaskDatabase>(Resources.Load<TextAsset>("TaskDatabase").text);
				return loaded;
			}
		}

		public TaskData this[int _id]
		{
			get { return tasks.Find(_task => _task.id == _id); }
		}
	}
}
