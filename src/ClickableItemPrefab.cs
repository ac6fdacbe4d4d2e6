/*
 * Shows an item or entity icon with a count and reacts to presses: pressing pops the icon up with
 * a short scale tween, and releasing opens a hint window for the id stored by Init. Both Init
 * overloads set myId and turn the hint on, so a release only shows a hint after one of them has
 * run. Subclasses override the pointer handlers and ShowHint to add dragging and other hint types.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;
using Mimenia.SDK;
/// <summary>
/// ставит товар перетаскиванием или кликом
/// </summary>
public class ClickableItemPrefab : ItemPrefab, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    protected TweenScale iconScaleTweener;
    protected int myId;
    public int ItemId { get { return myId; } }
    protected bool isItem = true;
    [SerializeField]
    protected bool showHint;
    /// <summary>
    /// Scales the icon from 1 to 1.3 over 0.15 s, and the finish callback swaps the ends and plays
    /// again so the icon shrinks back to 1. From, to and the callback are set again on every press
    /// because the callback leaves them reversed.
    /// </summary>
    protected void MaximazeIcon()
    {
        iconScaleTweener.method = UITweener.Method.EaseInOut;
        iconScaleTweener.from = Vector3.one;
        iconScaleTweener.to = Vector3.one * 1.3f;
        iconScaleTweener.duration = 0.15f;
        iconScaleTweener.onFinished = new List<EventDelegate>()
        {
            new EventDelegate(delegate()
            {
                iconScaleTweener.from = Vector3.one * 1.3f;
                iconScaleTweener.to = Vector3.one;
                iconScaleTweener.PlayForward();
            })
        };
        iconScaleTweener.ResetToBeginning();
        iconScaleTweener.PlayForward();
    }
    protected void MinIcon()
    {
        image.transform.localScale = Vector3.one;
    }

	public virtual void Init(int id, int count, int need)
	{
		myId = id;
		showHint = true;
		image.sprite = ItemDatabase.instance[id].icon;
		countText.text = string.Format("{0}/{1}", count, need);
		// Example: count 3 and need 5 shows "3/5" in BadColor, while count 5 or more shows
		// GoodColor.
		if (count >= need)
		{
            countText.color = GUIItem.GoodColor;
		}
		else
		{
            countText.color = GUIItem.BadColor;
		}
	}
    public override void Init(int id, string count)
    {
        base.Init(id, count);
        showHint = true;
        myId = id;
    }
    public virtual void OnPointerDown(PointerEventData eventData)
    {
        MaximazeIcon();
           
    }
    public virtual void OnPointerUp(PointerEventData eventData)
    {
        ShowHint();
    }
    protected virtual void ShowHint()
    {
        if (showHint)
        {
            // isItem builds an item hint from myId with a count of 0; otherwise myId is looked up
            // as an entity.
            if (isItem)
            {
                GUIManager.Instance.GetWindow<UIItemHInt>().Init(new Item(myId, 0));
            }
            else
            {
                GUIManager.Instance.GetWindow<UIItemHInt>().Init(EntityDatabase.instance[myId]);
            }
        }
    }
}
