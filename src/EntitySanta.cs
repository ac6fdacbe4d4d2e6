/*
 * Santa is a citizen that never takes quests. On stopping, it ends any move, greets with a random
 * idle animation and, when a unit is given, reminds of its quest.
 */
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Worlds;
using UnityEngine;

public class EntitySanta : EntityCitizen {

	override protected bool CanTakeQuest()
	{
		return false;
	}

	override protected void OnStop(Unit _unit)
	{
		if(isMoving)
		{
			isMoving		= false;
			map.IsClickableReset(this);
			onGlobalArrived.Execute(this);
			onArrived.Execute(this);
		}
		Target				= null;
		PlayHello(unit.appearance.IdleAnimationStates.GetRandom());

		// Если мы пришли к игроку - показать разблоклировку квеста
		if(Quest != null && onQuestRemind != null && _unit != null)
			onQuestRemind(this, Quest);
	}
}
