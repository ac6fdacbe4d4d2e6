using System;
using System.Collections.Generic;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Entities
{
	/// <summary>
	/// A producer's recipes, its job and the drop that a finished job leaves.
	/// </summary>
	[Serializable]
	public class ProducerJobs
	{
		[Serializable]
		public class ProducerSettings
		{
			public List<ItemCraftData> RecipeList = new List<ItemCraftData>();
		}

		public class Job
		{
			public ItemCraftData Recipe;
			public long endingTime;
		}

		public ProducerSettings Settings = new ProducerSettings();
		/// <summary>
		/// The items of the claimed drop.
		/// </summary>
		public event Action<List<Item>> OnDropsClaimed;

		private Job current;
		private Job drop;

		public void AddJob(ItemCraftData _recipe)
		{
			current = new Job { Recipe = _recipe, endingTime = Tools.Clocks.time + _recipe.Duration };
		}

		public bool GotJob()
		{
			return current != null;
		}

		public bool GotDrop()
		{
			return drop != null;
		}

		public Job GetCurrentJob()
		{
			return current;
		}

		/// <summary>
		/// True when the job has just ended and become the drop.
		/// </summary>
		public bool Update(long _time)
		{
			if (current == null || drop != null || current.endingTime > _time)
				return false;
			drop = current;
			current = null;
			return true;
		}

		public List<Item> DropItems()
		{
			return new List<Item> { new Item(drop.Recipe.Result.id, drop.Recipe.Result.Count) };
		}

		public void ClaimDrops()
		{
			var items = DropItems();
			drop = null;
			OnDropsClaimed.Execute(items);
		}
	}
}
