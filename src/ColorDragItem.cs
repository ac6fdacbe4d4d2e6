/*
 * A drag item drawn dimmed with a ruby marker while the player holds none of the item, and in full
 * colour once any is held.
 */
using UnityEngine;
using Mimenia.SDK.Entities;
using Mimenia.SDK;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ColorDragItem : DragItemPrefab
{
    [SerializeField]
    Image ruby;

    public override void Init(int id)
    {
        myId = id;
        image.sprite = ItemDatabase.instance[id].icon;
        Discolor(Player.Current.Items.ItemCount(id) != 0);
        ruby.enabled = Player.Current.Items.ItemCount(id) == 0;
    }
    /// <summary>
    /// Discolor and the ruby are set before base.Init, which sets Active and resets the icon
    /// position again.
    /// </summary>
    public override void Init(int id, int count, int need)
    {
        Active = true;
        Discolor(Player.Current.Items.ItemCount(id) != 0);
        ruby.enabled = Player.Current.Items.ItemCount(id) == 0;
        base.Init(id, count, need);
    }
}
