using System;
using Mimenia.SDK.Quests;
using UnityEngine;

namespace Mimenia.SDK.Worlds
{
	/// <summary>
	/// A townsperson: takes a quest from its generator and walks to its target with it.
	/// </summary>
	public class EntityCitizen : EntityNPC
	{
		[SerializeField, Id(typeof(TaskDatabase))]
		private int questGenerator;

		[NonSerialized]
		public Transform Target;

		protected virtual bool CanTakeQuest()
		{
			return TaskDatabase.instance[questGenerator] != null;
		}

		/// <summary>
		/// An instant one is put at its target first.
		/// </summary>
		public override bool TrySendToQuest(bool _instant)
		{
			if (!CanTakeQuest() || Quest != null)
				return false;
			Quest = Player.Tasks.AddQuest(TaskDatabase.instance[questGenerator]);
			if (_instant && Target != null)
				ViewObjectPosition = Target.position;
			MoveStart();
			return true;
		}

		protected override void StartMoving()
		{
			base.StartMoving();
			isMoving = true;
			if (Target != null)
				unit.MoveTo(Target.position);
			else
				unit.MoveAroundGlobal(ViewObjectPosition, new Vector2(4, 4));
		}

		public void PlayHello(string _state)
		{
			unit.appearance.animator.CrossFade(_state, 0.1f);
		}
	}
}
