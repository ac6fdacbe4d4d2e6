/*
 * Draws one festival offer. An unbought offer shows its buy price and count, while a bought offer
 * shows a grey icon with a check mark. Clicking an unbought offer tries to buy it and switches to
 * the bought look only when Buy reports success.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Effects;

public class FestivalSellBoxItem : GUIItem, IPointerClickHandler
{
    [SerializeField]
    private Text priceText, itemCountText;

    [SerializeField]
    private Image itemIcon, okIcon;

    private FestivalManager.ItemFlagged _myItem;

    public void ShowEmpty(Sprite itemSprite)
    {
        priceText.transform.parent.gameObject.SetActive(false);
        itemIcon.sprite = itemSprite;
        itemIcon.material = Materials.Get(MaterialType.Grayscale);
        okIcon.enabled = true;
        itemCountText.enabled = false;
        // A null _myItem marks the slot as bought, so further clicks do nothing.
        _myItem = null;
    }
    public void ShowItem(FestivalManager.ItemFlagged item)
    {
        // An offer that is already bought is drawn in the bought state instead of with a price.
        if (item.IsBought)
        {
            ShowEmpty(item.Data.icon);
            return;
        }
        priceText.transform.parent.gameObject.SetActive(true);
        priceText.text = FestivalManager.Instance.GetBuyPrice(item).Count.ToString();
        itemIcon.material = null;
        itemIcon.sprite = item.Data.icon;
        okIcon.enabled = false;
        _myItem = item;
        itemCountText.enabled = true;
        itemCountText.text = "x" + item.Count;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (_myItem == null)
        {
            return;
        }
        if (FestivalManager.Instance.Buy(_myItem, false))
        {
            ShowEmpty(_myItem.Data.icon);
        }
    }
}
