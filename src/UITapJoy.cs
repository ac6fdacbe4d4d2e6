/*
 * Window that shows a gem amount and grants it when closed. Show queues the grant and opens the
 * window, and OnClose runs every queued grant, then drops them and the button listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;

public class UITapJoy : WindowBase {

    public Text count;
    public Button GetRewardButton;
    public Button CloseButton;

    private System.Action addGems;

    void AddGems(int balance) {
        Player.Current.Items.AddItem(ItemDatabase.instance.bankCurrencyId, balance, gameObject);
    }
    public void Show(int countGems) {
        count.text = countGems.ToString();
        // Grants accumulate: two Show calls before a close grant both amounts.
        addGems += ()=> { AddGems(countGems); };
        Open();
    }
    public override void OnOpen() {
        // Both buttons only close the window, so the gems are granted whichever one is pressed.
        GetRewardButton.onClick.AddListener(()=> {
            Close();
        });
        CloseButton.onClick.AddListener(()=> {
            Close();
        });
        base.OnOpen();
    }
    public override void OnClose() {
        addGems.Execute();
        CloseButton.onClick.RemoveAllListeners();
        GetRewardButton.onClick.RemoveAllListeners();

        addGems = null;

        base.OnClose();
    }
}
