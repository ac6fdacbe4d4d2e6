using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An item slot whose shortage can be bought with gems.
/// </summary>
public abstract class BuyItemPrefab : ItemPrefab
{
	[SerializeField]
	protected Image okImage;
	[SerializeField]
	protected Button buyItemButton;
	[SerializeField]
	protected Text price;

	protected Item myItem;
	protected int gemPrice;

	/// <summary>
	/// Shows whether enough are held, or the gem price of the shortage.
	/// </summary>
	protected abstract void CheckEnough();
}
