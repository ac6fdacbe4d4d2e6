/*
 * Asks the player to vote. Show opens the window unless a cutscene is running, and the vote button
 * runs the given callback, opens the app link and closes the window. The window also closes itself
 * when a tutorial opens.
 */
using UnityEngine;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Config;
using UnityEngine.UI;
using Mimenia.SDK.Tools;
using System;
using Mimenia.SDK;
using Object = UnityEngine.Object;

public class UIVoteInterface : WindowBase
{
    [SerializeField]
    Button closeButton;

    [SerializeField]
    private Button voteButton;

    public override void OnOpen()
    {
        closeButton.onClick.AddListener(delegate { Close(); });
        UITutorialInterface.onTutorialOpen += OnTutorialOpen;
    }

    private void OnTutorialOpen(WindowBase obj)
    {
        Close();
    }

    /// <summary>
    /// Unsubscribing and clearing both buttons keeps repeated opens from stacking handlers or
    /// firing on a closed window.
    /// </summary>
    public override void OnClose()
    {
        UITutorialInterface.onTutorialOpen -= OnTutorialOpen;
        closeButton.onClick.RemoveAllListeners();
        voteButton.onClick.RemoveAllListeners();
    }

    public void LoadData(Action Vote)
    {
        Open();
        voteButton.onClick.AddListener(delegate
        {
            Vote.Invoke();
            NativeTools.OpenURL(BundleManager.AppLink());
            Close();
        });
    }


    public static void Show(Action Vote)
    {
        if (QuestActions.IsCutsceneActive())
            return;
        GUIManager.Instance.GetWindow<UIVoteInterface>().LoadData(Vote);
    }

}
