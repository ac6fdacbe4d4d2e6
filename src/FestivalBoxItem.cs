/*
 * Draws one festival storage slot in one of three states (empty, goods or coins) and routes a
 * click by that state. An empty slot opens the storage picker for its index, coins are collected
 * and the slot emptied, and goods open the load window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;

public class FestivalBoxItem : GUIItem, IPointerClickHandler
{
    [SerializeField]
    private Text priceText, emptyText, itemCountText;

    [SerializeField]
    private Image itemIcon;

    [SerializeField]
    private Item _myItem;

    public void ShowEmpty()
    {
        priceText.transform.parent.gameObject.SetActive(false);
        emptyText.enabled = true;
        itemIcon.enabled = false;
        itemCountText.enabled = false;
        _myItem = null;
    }
    public void ShowItem(Item item)
    {
        priceText.transform.parent.gameObject.SetActive(true);
        priceText.text = FestivalManager.Instance.GetSellPrice(item).Count.ToString();
        emptyText.enabled = false;
        itemIcon.enabled = true;
        itemIcon.sprite = item.Data.icon;
        itemCountText.enabled = true;
        itemCountText.text = "x" + item.Count;
        _myItem = item;
    }
    public void ShowCoin(Item item)
    {
        priceText.transform.parent.gameObject.SetActive(true);

        // Coin value is 90% of the base price times the count, rounded, but never below the count
        // or 1. Example: base price 1 and count 10 gives 9, which is raised to 10; base price 20
        // and count 2 gives 36.
        var price = Mathf.Max(1, Mathf.RoundToInt(item.Data.BasicPrice * 0.9f * (int)item.Count), (int)item.Count);

        priceText.text = price.ToString();
        emptyText.enabled = false;
        itemIcon.enabled = true;
        itemIcon.sprite = item.Data.icon;
        itemCountText.enabled = false;
        _myItem = item;
    }

	public void OnPointerClick(PointerEventData eventData)
	{
		if(_myItem == null){
			UINewStorage.Show(index);
		}else if(_myItem.id == Player.Current.Items.Coins.id){
            FestivalManager.Instance.GetReward(_myItem);
            ShowEmpty();
		}else{
			UILoadGoods.Show(_myItem, index, true);
		}
	}
}
