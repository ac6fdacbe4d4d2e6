using System;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Tools.Extensions;
using UnityEngine;

namespace Mimenia.SDK.Entities
{
	/// <summary>
	/// Makes items by its recipes: a job ends at its ending time and leaves a drop to collect.
	/// </summary>
	public class EntityProducer : EntityBusiness
	{
		[SerializeField]
		protected ProducerJobs jobs = new ProducerJobs();
		/// <summary>
		/// Whether the producer shows its work on its animator itself.
		/// </summary>
		protected bool UseAnimator = true;
		protected Animator anim;
		protected ComponentMapObjectData map;

		public event Action<EntityProducer> OnReady;
		public event Action<EntityProducer> OnCollect;

		protected override void Init()
		{
			base.Init();
			map = GetData<ComponentMapObjectData>();
		}

		protected override GameObject ViewObjectInstantiate(EntityData _entity)
		{
			GameObject view = base.ViewObjectInstantiate(_entity);
			anim = view.GetComponentInChildren<Animator>();
			return view;
		}

		void Update()
		{
			if (!jobs.Update(Clocks.time))
				return;
			OnReady.Execute(this);
		}

		/// <summary>
		/// Gives the drop's items when the storage takes them.
		/// </summary>
		public bool TryCollect()
		{
			if (!jobs.GotDrop())
				return false;
			if (!Player.Items.AddItems(jobs.DropItems(), ViewGameObject, ProcessMethod.Reject, DisplayType.Drop))
			{
				UIExtendStorageInterface.Show();
				return false;
			}
			jobs.ClaimDrops();
			OnCollect.Execute(this);
			return true;
		}

		/// <summary>
		/// Starts the first recipe.
		/// </summary>
		public void StartJob()
		{
			StartJob(jobs.Settings.RecipeList.First());
		}

		public virtual void StartJob(ItemCraftData _recipe)
		{
			if (jobs.GotJob())
				return;
			jobs.AddJob(_recipe);
		}

		/// <summary>
		/// Starts the recipe that makes the item.
		/// </summary>
		public virtual void StartJob(ItemData _item)
		{
			StartJob(jobs.Settings.RecipeList.Find(_recipe => _recipe.Result.id == _item.id));
		}
	}
}
