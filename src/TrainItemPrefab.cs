/*
 * A delivery row for a train car that plays a door-closing animation when the item becomes loaded.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
using Mimenia.SDK.Entities;

public class TrainItemPrefab : LoadItemPrefab
{
    private bool isLoaded = false;
    [SerializeField]
    protected Animator doorAnimation;
    [SerializeField]
    protected Image loadItemImage;

    public override void Init(OtherQuestTask quest, Action refresh)
    {
        base.Init(quest, refresh);
        loadItemImage.sprite = image.sprite;
        loadItemImage.enabled = false;
    }
    public void ResetPrefab()
    {
        isLoaded = false;
    }
    /// <summary>
    /// The first true plays "Close" and records it, and later trues play "SetClose" until
    /// ResetPrefab clears the flag. base.Init can reach this setter through CheckEnough, so the
    /// door may animate during Init.
    /// </summary>
    public override bool LoadedItem
    {
        set
        {
            if (value)
            {
                if (!isLoaded)
                {
                    doorAnimation.CrossFade("Close", 0);
                    isLoaded = true;
                }
                else
                {
                    doorAnimation.CrossFade("SetClose", 0);
                }
            }
            base.LoadedItem = value;
        }
    }
}
