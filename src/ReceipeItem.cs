/*
 * A draggable recipe or product slot for a business entity. Init stores the entity and its craft
 * data, then uses the entity's category to decide whether the live count is shown. Active garbage
 * slots show the count, refresh it while dragged, and play sowItemAnim from drag start to drag
 * end. Factory and farm slots open a recipe hint instead of the item hint.
 */
using UnityEngine;
using Mimenia.SDK.Entities;
using Mimenia.SDK;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Mimenia.SDK.Items;
using Mimenia.SDK.GUI;

public class ReceipeItem : DragItemPrefab
{
    EntityBusiness entity;
    ItemCraftData receipeCraftData;
    [SerializeField]
    Image lockImage;
	[SerializeField]
	protected Animator sowItemAnim;
    bool showCount = false;
    
    /// <summary>
    /// The lock icon follows the dimmed state and is shown whenever the slot is inactive.
    /// </summary>
    protected override void Discolor(bool key)
    {
        lockImage.enabled = !key;
        base.Discolor(key);
    }
    protected override void SetStartPosition()
    {
        base.SetStartPosition();
        lockImage.transform.rotation = Quaternion.identity;
    }

    public void Init(Sprite basket, EntityBase _entity, ItemCraftData receipe, bool _active = true, int itemId = -1, bool _showHint = false)
    {
		// Forces the animator into its stopped state first, so a slot that is initialised again
		// does not keep playing.
		sowItemAnim.CrossFade("Stop", 0, 0);
        showHint = _showHint;
        entity = _entity as EntityBusiness;
        receipeCraftData = receipe;
        showCount = _entity.EntityData.Category == EntityCategory.Garbage && _active;
        base.Init(basket, _entity.EntityData.Category, showCount, _active, itemId);

    }
    protected override void ShowHint()
    {
        if (showHint)
        {
            // Other categories, or a disabled hint, fall through to the item or entity hint.
            if (category == EntityCategory.Factory ||
                category == EntityCategory.Farm)
            {
                GUIManager.Instance.GetWindow<UIReceipeHint>().Init(receipeCraftData);

                return;
            }
        }
        base.ShowHint();
    }
    public override void OnDrag(PointerEventData eventData)
    {
        if (showCount)
        {
            countText.text = Player.Current.Items.ItemCount(myId).ToString();
        }
        base.OnDrag(eventData);
    }

	public override void OnBeginDrag (PointerEventData eventData)
	{
		if(Active && showCount){
			ActiveBG(false);
			sowItemAnim.CrossFade("Play", 0, 0);
		}
		base.OnBeginDrag (eventData);
	}

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (Active)
        {
			if(showCount){
				sowItemAnim.CrossFade("Stop", 0, 0);
			}
            base.OnEndDrag(eventData);
        }
    }
}
