/*
 * Lets an icon be pressed, dragged across the main canvas and dropped, telling UIEventManager
 * listeners when a drag starts and ends. A press stores the canvas, starting a drag lifts the icon
 * out of its slot so it draws on top, each drag step moves it under the pointer, and ending the
 * drag or re-enabling puts it back at the centre of myTransform. Active gates every pointer
 * handler, so an inactive item only shows its dimmed look.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Tools;
using Mimenia.SDK;
using System;
using Mimenia.SDK.Effects;

/// <summary>
/// ставит товар перетаскиванием или кликом
/// </summary>
public class DragItemPrefab : ClickableItemPrefab, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    [SerializeField]
    Image bg;
    protected bool Active = true;
    [SerializeField]
    protected Transform myTransform;
    [SerializeField]
    protected Text needLevelText;
    protected EntityCategory category;
    public bool isDrag = false;
    protected Canvas myCanvas;
    /// <summary>
    /// Extra work run on each drag step; only the count-tracking category Init sets it, and the
    /// other Inits clear it.
    /// </summary>
    private Action ActionOnDrag;
    public void ActiveBG(bool key)
    {
        if (bg != null)
        {
            bg.enabled = key;
        }
    }
    
    public void SetActive(bool _isActive)
    {
        Active = _isActive;
        Discolor(_isActive);
    }

    /// <summary>
    /// key true removes the Ice material and makes the background opaque; false applies Ice and
    /// makes the background partly transparent.
    /// </summary>
    protected virtual void Discolor(bool key)
    {
        image.material = key ? null : Materials.Get(MaterialType.Ice); 
        if (bg)
        {
            bg.color = key ? Color.white : new Color(1, 1, 1, 0.7058824f);
        }
    }

	public virtual void OnBeginDrag(PointerEventData eventData)
	{
		if (Active)
		{
			isDrag = true;
			// Reparenting to the slot's parent frees the icon from its slot so it can move freely
			// and be drawn after its siblings.
			image.transform.SetParent(myTransform.parent);
			image.transform.SetAsLastSibling();
			if (UIEventManager.onReciepeDragStart != null)
			{
				UIEventManager.onReciepeDragStart(myId);
			}
		}
	}

	public virtual void OnDrag(PointerEventData eventData)
	{
		if (Active)
		{
			image.transform.SetAsLastSibling();
			Vector2 pos;
			// Converts the mouse position to a local point in the canvas rect using the canvas
			// camera, then back to world space for the icon. myCanvas is only assigned by a press
			// while Active.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
			image.transform.position = myCanvas.transform.TransformPoint(pos);
            ActionOnDrag.Execute();
        }
    }

    public virtual void OnEndDrag(PointerEventData eventData)
    {
        if (Active)
        {
            ReceiptDragEnd();
        }
    }

    protected void ReceiptDragEnd()
    {
        // Puts the icon back at the centre of its own slot and resets its scale before the
        // drag-end events are raised.
        image.transform.SetParent(myTransform);
        image.transform.localPosition = Vector3.zero;
        image.transform.SetAsLastSibling();

        MinIcon();
        if (UIEventManager.onReciepeDragEnd != null)
        {
            UIEventManager.onReciepeDragEnd();
        }
        if (UIEventManager.onAfterReciepeDragEnd != null)
        {
            UIEventManager.onAfterReciepeDragEnd();
        }
        ActiveBG(true);
    }
    public override void OnPointerDown(PointerEventData eventData)
    {
        if (Active)
        {

            MaximazeIcon();
            myCanvas = UIMainInterface.MainInterface.myCanvas;
        }
    }
    public override void OnPointerUp(PointerEventData eventData)
    {
        if (Active)
        {
            // A release that ends a drag does not open the hint, and isDrag is then cleared for
            // the next press.
            if (!isDrag)
            {
                ShowHint();
            }
            isDrag = false;
        }
    }
    /// <summary>
    /// Re-enabling always resets the icon into its slot, so an item hidden during a drag does not
    /// come back floating.
    /// </summary>
    void OnEnable()
    {
        SetStartPosition();
    }
    protected virtual void SetStartPosition()
    {
        image.transform.SetParent(myTransform);
        image.transform.SetSiblingIndex(1);
        isDrag = false;
        MinIcon();
        image.transform.localPosition = Vector3.zero;
        image.transform.rotation = Quaternion.identity;
        if (needLevelText != null)
        {
            needLevelText.transform.rotation = Quaternion.identity;
        }
    }

    public override void Init(int id, int count, int need)
    {
        ActionOnDrag = null;   
        Active = true;
        SetStartPosition();
        base.Init(id, count, need);
    }
    
    /// <summary>
    /// Category-slot setup: an inactive slot shows "lvl" followed by itemId in needLevelText, and a
    /// null basket keeps the current sprite. The count shows how much of itemId the player holds
    /// and is visible only when _showCount is true.
    /// </summary>
    public void Init(Sprite basket, EntityCategory category, bool _showCount = false, bool _active = true, int itemId = -1)
    {
        ActionOnDrag = null; 
        myId = itemId;
        Discolor(_active);
        image.transform.localPosition = Vector3.zero;
        image.sprite = basket ?? image.sprite;
        this.category = category;
        Active = _active;
        needLevelText.enabled = !_active;
        if (!_active)
        {
            needLevelText.text = "lvl"+itemId;
        }
        countText.text = Player.Current.Items.ItemCount(itemId).ToString();
        countText.transform.parent.gameObject.SetActive(_showCount);
    }

    /// <summary>
    /// Like the other category setup but always active with the count shown: the count starts at
    /// itemCount, and ActionOnDrag re-reads the player's holding of itemId on each drag step.
    /// </summary>
    public void Init(Sprite basket, EntityCategory category, int itemCount, int itemId = -1)
    {
        ActionOnDrag = (()=> {
            countText.text = Player.Current.Items.ItemCount(itemId).ToString();
        }); 
        myId = itemId;
        Discolor(true);
        image.transform.localPosition = Vector3.zero;
        image.sprite = basket ?? image.sprite;
        this.category = category;
        needLevelText.enabled = false;
        Active = true;
        countText.transform.parent.gameObject.SetActive(true);
        countText.text = itemCount.ToString();
    }
}
