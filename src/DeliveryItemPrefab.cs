/*
 * Shows one required item with a check mark when the player holds enough of it, and opens the item
 * hint when its button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;
using Mimenia.SDK.GUI;

public class DeliveryItemPrefab : ItemPrefab
{
    [SerializeField]
    protected Button ImageButton;

    public GameObject Mark;
    private Item Item;
    void Awake()
    {
        // Without a button the item still displays but never opens a hint.
        if (ImageButton == null)
        {
            Debug.LogWarning("нет кнопки " + gameObject.name);
            return;
        }
        ImageButton.onClick.AddListener(() =>
        {
            GUIManager.Instance.GetWindow<UIItemHInt>().Init(Item);
        });
    }
    /// <summary>
    /// Инициализация компонента
    /// </summary>
    public override void Init(Item component)
    {
        Item = component;
        int need = (int)component.Count;
        int my = Player.Current.Items.ItemCount(component.id);
        // Example: need 4 with 4 held turns the mark on, while 3 held hides it.
        Mark.SetActive(my >= need);

        base.Init(component);
    }
}
