/*
 * Drives the tree's visuals from its entity's events. Init subscribes to the ready, before-collect
 * and collected events, and OnDestroy unsubscribes. PrepareToCollect delays item effects and
 * records the old level. OnCollect then splits the delayed drops over the presents, opens the
 * presents in turn and grows the tree if its image changed. UpdateReward sets the tree animation
 * and shows or hides the presents.
 */
using System;
using System.Collections;
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;
using Mimenia.SDK.Render;
using UnityEngine;

public class ChristmasTreeView : MonoBehaviour, IEntityView
{
	[System.Serializable]
	public class LevelImage
	{
		/// <summary>
		/// This is the lowest level the image applies from; GetLevelInfo expects Images ordered by
		/// ascending TreeLevel.
		/// </summary>
		public int				TreeLevel;
		public StringHashed		StayAnim;
		public StringHashed		CompleteAnim;
		public StringHashed		HappyAnim;
	}

	public Animator							TreeAnim;
	public LevelImage[]						Images	= new LevelImage[1];
	[NonSerialized]
	public EntityChristmasTree				Tree;
	public ChristmasTreePresent[]			Presents;
	public ParticleSystem[]					LevelUpEffects;

    /// <summary>
    /// The level is saved before collection because TreeLevel has already been incremented when
    /// OnRewardCollected fires.
    /// </summary>
    int										treeLevelPrevious;

    void Awake()
    {
		foreach (var _pres in Presents)
			_pres.gameObject.SetActive(false);
    }

	public void Init(EntityBase _base, EntityData _data)
	{
		Tree = _base as EntityChristmasTree;
		// On another entity type the view stays inert, and OnDestroy then skips unsubscribing.
		if(Tree == null)
			return;

		Tree.OnRewardReady += UpdateReward;
		Tree.OnBeforeRewardCollected += PrepareToCollect;
		Tree.OnRewardCollected += OnCollect;

		UpdateReward();
	}

	private void OnDestroy()
	{
		if(Tree == null)
			return;

		Tree.OnBeforeRewardCollected -= PrepareToCollect;
		Tree.OnRewardReady -= UpdateReward;
		Tree.OnRewardCollected -= OnCollect;
	}

	void PrepareToCollect()
	{
		Tree.Player.Items.EffectDelayBegin();
        treeLevelPrevious       = Tree.TreeLevel;
	}

	void OnCollect()
	{
		StopAllCoroutines();

		StartCoroutine(PlayCollectAnimation());
	}

	IEnumerator PlayCollectAnimation()
	{
        // Image references are compared, so a level-up counts only when the level moves into
        // another image's range.
        bool levelChanged       = GetLevelInfo(treeLevelPrevious) != GetLevelInfo(Tree.TreeLevel);
        if(levelChanged)
        {
            foreach(var _levelUp in LevelUpEffects)
                _levelUp.Play();
        }

		LevelImage oldImage		= GetLevelInfo(treeLevelPrevious);
		TreeAnim.Play(oldImage.HappyAnim.Hash);

		// Потребовалось перепаковать, так как тут возможны разные обрабатыващие объекты
		PlayerItems.EffectStack effects	= Tree.Player.Items.EffectDelayEnd();
		var customStacks		= new PlayerItems.EffectStack[Presents.Length];
		for (int i = customStacks.Length - 1; i >= 0; i--)
			customStacks[i]		= new PlayerItems.EffectStack();

		// Stacks are walked from the end so RemoveAt(k) never shifts an unvisited entry. The index
		// i carries across stacks. Stacks with a negative Count stay in effects, retargeted to the
		// tree, and play right away.
		for(int i = 0, k = effects.Stack.Count - 1; k >= 0; k--)
		{
			var _stack			= effects.Stack[k];
			if(_stack.Count < 0)
			{
				_stack.Object	= TreeAnim.gameObject;
				continue;
			}

			for (int j = _stack.Count - 1; j >= 0; j--)
			{
				customStacks[i].Stack.Add(new PlayerItems.OnItemUpdateStack(_stack.ID, 1, Presents[i].gameObject, DisplayType.Drop, _stack.IsFirstItem));

				// Drops are dealt round-robin. For example, with 3 presents a 4-item stack goes to
				// presents 0, 1, 2, 0, and the next stack starts at present 1.
				i = ++i % Presents.Length;
			}
			effects.Stack.RemoveAt(k);
		}

		Tree.Player.Items.EffectDelayExecute(effects);

        yield return new WaitForSeconds(0.4f);

		ClickerObjectBase.PlayPuff(transform.position, "Confetti");

		yield return new WaitForSeconds(0.3f);

		// Each present runs in its own coroutine, started 0.2 s after the previous one, so the
		// openings overlap.
		for(int i = 0; i < Presents.Length; i++)
		{
			StartCoroutine(TakePresent(Presents[i], customStacks[i]));
			yield return new WaitForSeconds(0.2f);
		}

        // Рост дерева       
        if(levelChanged)
        {
            yield return new WaitForSeconds(3.0f);

            Vector3 scl     = TreeAnim.transform.localScale;
            TweenScaleMulti.Begin(TreeAnim.gameObject, 0.5f, scl, Vector3.one, new Vector3(1.2f, 0.9f, 1.2f), new Vector3(1.15f, 0.95f, 1.15f), new Vector3(1.1f, 1.1f, 1.1f), Vector3.one, Vector3.one * 0.25f);

            for(int i = 1; i <= 5; i++)
            {
                // Five puffs run from 4 units above the tree down to its base, 0.1 s apart.
                ClickerObjectBase.PlayPuff(TreeAnim.transform.position + Vector3.up * (5- i), "Puff");

                yield return new WaitForSeconds(0.1f);
            }

            // The image swaps while the first tween has shrunk the tree, and the second tween
            // grows it back.
            UpdateTreeImage();
            TweenScaleMulti.Begin(TreeAnim.gameObject, 0.2f, scl, Vector3.one * 0.25f, new Vector3(0.9f, 1.2f, 0.9f), new Vector3(1.05f, 0.95f, 1.05f), Vector3.one);
        }
	}

	private IEnumerator TakePresent(ChristmasTreePresent _present, PlayerItems.EffectStack _stack)
	{
		// This present's items are released only after its lid has popped off.
		yield return _present.OpenUp();

		Tree.Player.Items.EffectDelayExecute(_stack);

		yield return new WaitForSeconds(1.0f);

		TweenScaleMulti.Begin(_present.gameObject, 0.5f, _present.transform.localScale, Vector3.one, new Vector3(1.2f, 0.9f, 1.2f), new Vector3(1.15f, 0.95f, 1.15f), new Vector3(1.1f, 1.1f, 1.1f), Vector3.one, Vector3.zero);
		yield return new WaitForSeconds(0.5f);
		ClickerObjectBase.PlayPuff(_present.transform.position, "Puff");
		_present.gameObject.SetActive(false);
	}

	void UpdateReward()
	{
		UpdateTreeImage();

		// Stopping coroutines cancels any running collect sequence or earlier reveal before the
		// new one starts.
		StopAllCoroutines();
		StartCoroutine(ShowBoxes(Tree.RewardReady));
	}

	LevelImage GetLevelInfo(int _treeLevel)
	{
		// The highest threshold not above the level wins. For example, thresholds 0, 5 and 10 with
		// level 7 give the second image. Below the first threshold the result is null, so the
		// first threshold must not exceed any level passed in.
		for (int i = Images.Length - 1; i >= 0; i--)
			if (_treeLevel >= Images[i].TreeLevel)
				return Images[i];

		return null;
	}

	void UpdateTreeImage()
	{
		LevelImage _info = GetLevelInfo(Tree.TreeLevel);
		TreeAnim.Play(Tree.RewardReady ? _info.CompleteAnim.Hash : _info.StayAnim.Hash);
	}

	IEnumerator ShowBoxes(bool _isVisible)
	{
		// One wait object is reused, revealing one present every 0.1 s.
		var waiter		= new WaitForSeconds(0.1f);
		foreach (var _pres in Presents) 
		{
			_pres.gameObject.SetActive(_isVisible);
			yield return waiter;
		}
	}
}
