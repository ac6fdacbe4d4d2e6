/*
 * Base view for an item icon with a count text; the Init overloads fill it from an Item, from an
 * id with free text, or from just an id.
 */
using UnityEngine.UI;
using UnityEngine;
using Mimenia.SDK;
using Mimenia.SDK.Items;

public class ItemPrefab : GUIItem
{
    [SerializeField]
    protected Text countText;
    [SerializeField]
    protected Image image;
    public virtual void Init(Item component)
    {
        image.sprite = ItemDatabase.instance[component.id].icon;
        int need = (int)component.Count;
        int my = Player.Current.Items.ItemCount(component.id);
        if (my >= need)
        {
            countText.color = GUIItem.GoodColor;
        }
        else
        {
            countText.color = GUIItem.BadColor;
        }
        // The colour compares held against needed. Example: needing 5 while holding 2 shows "5/2"
        // in BadColor.
        countText.text = need + "/" + my;
    }

	public virtual void Init (int id, string count)
	{
        ItemData data = ItemDatabase.instance[id];
        // A null database entry clears the sprite here, whereas the id-only Init reads the icon
        // directly.
        image.sprite = data != null ? data.icon : null;
        countText.color = Color.white;
        countText.text = count;
	}

    public virtual void Init(int id)
    {
        image.sprite = ItemDatabase.instance[id].icon;
    }
    public void SetImage(Sprite _sprite)
    {
        image.sprite = _sprite;
    }
}
