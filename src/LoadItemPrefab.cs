/*
 * Shows one quest delivery task with either a buy button priced in gems for the shortfall or a
 * load button, plus a check once loaded. CheckEnough sets the look from the quest state and the
 * player's stock. Both buttons run a payment first and only on success advance the task and call
 * the refresh callback.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using System.Collections.Generic;

public class LoadItemPrefab : BuyItemPrefab
{
	[SerializeField]
	protected Button loadItemButton;
    private OtherQuestTask myQuest;
    /// <summary>
    /// True hides the load button and shows the check; false shows the load button; the buy button
    /// is hidden either way.
    /// </summary>
    public virtual bool LoadedItem 
    { 
        set 
        { 
            loadItemButton.gameObject.SetActive(!value);
            okImage.enabled = value;
            buyItemButton.gameObject.SetActive(false);
        }
    }

    protected override void CheckEnough()
    {
        
        // Once the task leaves the active state, the full count is shown as met, and the check
        // appears only in the done state.
        if(myQuest.State != OtherQuestState.active)
        {
			countText.color = GUIItem.GoodColor;
			countText.text = myItem.Count + "/" + myItem.Count;
			bool _loaded = myQuest.State == OtherQuestState.done;
            LoadedItem = _loaded;
            return;
        }

        int need = (int)myItem.Count;
        int my = Player.Current.Items.ItemCount(myItem.id);
        bool key = need <= my;

        if (key)
        {
            // Holding enough marks the task loaded and runs the check again; the recursion ends
            // only when SetTaskLoad moves the quest out of the active state.
            myQuest.Quest.SetTaskLoad(myQuest);
            CheckEnough();
            return;
        }
        buyItemButton.gameObject.SetActive(true);
        loadItemButton.gameObject.SetActive(false);
        okImage.enabled = false;
        countText.color = GUIItem.BadColor;
        countText.text = my + "/" + need;
        // The gem price covers only the shortfall. Example: need 5 and hold 2 prices an item with
        // a count of 3.
        gemPrice = Payment.GetHardPrice(new Item(myItem.id, (need - my)));
        price.text = gemPrice.ToString();
        return;
    }
    protected virtual void LoadItemClick()
    {
        myQuest.Quest.SetTaskDone(myQuest);
    }
    protected virtual void BuyItemClick()
    {
        myQuest.Quest.SetTaskLoad(myQuest);
    }
    public virtual void Init(OtherQuestTask quest, Action refresh)
    {
        this.myQuest = quest;
        this.myItem = quest.Item;
        image.sprite = quest.Item.Data.icon;
        CheckEnough();
        // Listeners are cleared first so that initialising the row again does not stack handlers.
        buyItemButton.onClick.RemoveAllListeners();
        loadItemButton.onClick.RemoveAllListeners();

        buyItemButton.onClick.AddListener(delegate 
        {
            Payment.PurchaseShortage(new List<Item> { myItem }, delegate
            {
                BuyItemClick();
                refresh.Execute();
            }, null, null, "Quest: " + quest.Item.name);
        });
        loadItemButton.onClick.AddListener(delegate 
        {
            Payment.Pay(myItem, delegate
            {
                LoadItemClick();
                refresh.Execute();
            }, null, null, "Payment.Pay");
        });
    }
}
