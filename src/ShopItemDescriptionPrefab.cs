/*
 * Fills one description row of a shop entry with an icon and a text; the overloads differ in how
 * the number is formatted and whether the max marker is shown.
 */
using UnityEngine.UI;
using UnityEngine;
using Mimenia.SDK;
using Mimenia.SDK.Tools;

public class ShopItemDescriptionPrefab : ItemPrefab
{
    [SerializeField]
    protected Text maxText;

	public void Init(Sprite sprite, int count, bool up)
	{
        image.enabled = true;
        image.sprite = sprite;
        // Example: up true with count 5 gives "+5", and false gives "-5".
        countText.text = up? "+" + count : "-" + count;
        maxText.enabled = false;
    }

    public void Init(Sprite sprite, int count)
    {
        image.enabled = true;
        image.sprite = sprite;
        countText.text = count.ToString();
        maxText.enabled = false;
    }

    public void Init(Sprite sprite, string text)
    {
        image.enabled = true;
        image.sprite = sprite;
        countText.text = text;
        maxText.enabled = false;
    }

    /// <summary>
    /// Text-only row: hides the icon and leaves maxText unchanged.
    /// </summary>
    public void Init(string text)
    {
        image.enabled = false;        
        countText.text = text;
    }

    public void Init(int count, bool plus = false)
    {
        image.enabled = true;
        image.sprite = ShopWindow.GetPriceSprite(SpritesEnum.People);
        maxText.enabled = true;
        // plus false adds a "+" so 3 shows "+3", while plus true shows "3"; the people icon and
        // max marker are shown in both cases.
        countText.text = plus ? count.ToString() : "+"+count; // для специальных объявлений кол-ва работников
    }

    internal void Init(Icons icon, int showBonus)
    {
        image.enabled = true;
        image.sprite = icon.GetSprite();
        countText.text = "+" + showBonus + "%";
        maxText.enabled = false;
    }
}
