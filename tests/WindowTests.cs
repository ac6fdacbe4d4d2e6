/*
 * Scene tests for the shared window backdrop and several dialogs. The backdrop sits one sibling
 * below the topmost open window. Each window's settings choose a dark or transparent backdrop and
 * whether a tap on the backdrop closes it. Opening a window closes the others unless its settings
 * say otherwise. Callbacks queued through CallInQueue wait until no window is open. The last tests
 * cover the reward dialog and the vote prompt.
 */
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

public class WindowTests : SceneTest
{
	/// <summary>
	/// Read again on each access, so it follows whichever WindowBackground is Instance at that
	/// moment.
	/// </summary>
	static Image Backdrop
	{
		get { return WindowBackground.Instance.GetComponent<Image>(); }
	}

	[Fact]
	public void OpenWindowGetsTheBackdropAndAClickOnItClosesTheWindows()
	{
		var storage = GUIManager.Instance.OpenWindow<UIExtendStorageInterface>();
		Assert.True(Backdrop.enabled);
		Assert.Equal(Color.white, Backdrop.color);
		// The backdrop sits directly below the window, so it hides everything behind it.
		Assert.Equal(storage.transform.GetSiblingIndex() - 1, Backdrop.transform.GetSiblingIndex());

		var hint = GUIManager.Instance.GetWindow<UIItemHInt>();
		hint.settings = WindowBase.WindowSettings.ManuallyCloseOnly | WindowBase.WindowSettings.TransparentBackground;
		hint.Open();
		// The hint lacks NoCloseAllOnOpen, so opening it closes the storage window.
		Assert.False(storage.IsOpen);
		Assert.Equal(0, Backdrop.color.a);

		var tutorial = GUIManager.Instance.GetWindow<UITutorialInterface>();
		tutorial.settings = WindowBase.WindowSettings.NoCloseAllOnOpen;
		tutorial.Open();
		Tap(WindowBackground.Instance);
		// Only the tutorial closes, because the hint is ManuallyCloseOnly.
		Assert.False(tutorial.IsOpen);
		Assert.True(hint.IsOpen);
		Wait(0.5f);
		// After the fade the backdrop image is disabled, even though the hint is still open.
		Assert.False(Backdrop.enabled);
	}

	[Fact]
	public void RoadEditorTakesTheClickAsAMapClickAndMenusGetTheTransparentBackdrop()
	{
		var hint = GUIManager.Instance.GetWindow<UIItemHInt>();
		hint.Open();
		new GameObject("RoadEdit").AddComponent<UIRoadEditInterface>();
		var clicked = new Vector2();
		WindowBackground.Instance.MapClick += _point => clicked = _point;
		Input.mousePosition = new Vector3(4, 5, 0);
		// With a road-edit interface present, the tap is raised as MapClick at the mouse position,
		// and the hint stays open.
		Tap(WindowBackground.Instance);
		Assert.True(hint.IsOpen);
		Assert.Equal(4, clicked.x);

		// Showing the backdrop for a MenuBase makes it transparent.
		WindowBackground.Show(true, new GameObject("Menu").AddComponent<MenuBase>());
		Assert.Equal(0, Backdrop.color.a);
	}

	[Fact]
	public void CallInQueueWaitsForTheLastWindowToCloseAndTheBackdropStaysBehindTheTopmost()
	{
		int calls = 0;
		GUIManager.Instance.CallInQueue(() => calls++);
		// With no window open, the callback runs at once.
		Assert.Equal(1, calls);
		var storage = GUIManager.Instance.OpenWindow<UIExtendStorageInterface>();
		Wait(0.3f);
		var tutorial = GUIManager.Instance.GetWindow<UITutorialInterface>();
		tutorial.settings = WindowBase.WindowSettings.NoCloseAllOnOpen | WindowBase.WindowSettings.TransparentBackground;
		tutorial.Open();
		Step(FrameTime);
		// The tween value is still 1 even though the tutorial asks for a transparent backdrop.
		Assert.Equal(1, WindowBackground.Instance.GetComponent<TweenAlpha>().value);
		GUIManager.Instance.CallInQueue(() => calls++);
		tutorial.Close();
		// The storage window is still open, so the queued callback waits.
		Assert.Equal(1, calls);
		Assert.Equal(Color.white, Backdrop.color);
		Assert.Equal(storage.transform.GetSiblingIndex() - 1, Backdrop.transform.GetSiblingIndex());
		storage.Close();
		// Closing the last window runs the queued callback.
		Assert.Equal(2, calls);
	}

	[Fact]
	public void AWindowClosesBeforeAnInactiveBackdropWasEverShown()
	{
		// Replaces the singleton with an inactive backdrop. Opening a window with
		// HideDarkBackground and closing it again must not stop a later normal open from
		// activating the backdrop.
		Object.Destroy(WindowBackground.Instance.gameObject);
		var backdrop = new GameObject("WindowBackground");
		backdrop.SetActive(false);
		backdrop.transform.SetParent(GUIManager.Instance.transform);
		backdrop.AddComponent<TweenAlpha>();
		backdrop.AddComponent<WindowBackground>();
		var storage = GUIManager.Instance.GetWindow<UIExtendStorageInterface>();
		storage.settings = WindowBase.WindowSettings.HideDarkBackground;
		storage.Open();
		storage.Close();
		storage.settings = 0;
		storage.Open();
		Assert.True(backdrop.activeSelf);
		Assert.Equal(Color.white, Backdrop.color);
	}

	[Fact]
	public void TapJoyGrantsTheGemsOfEveryShowOnClose()
	{
		var window = GUIManager.Instance.GetWindow<UITapJoy>();
		window.Show(5);
		window.Show(3);
		// The label shows only the latest count, but the rewards add up: 5 + 3 = 8.
		Assert.Equal("3", window.count.text);
		Tap(window.GetRewardButton);
		Assert.False(window.IsOpen);
		Assert.Equal(8, Items.ItemCount(ItemDatabase.instance.bankCurrencyId));
		window.Show(2);
		Tap(window.CloseButton);
		// Closing with the close button also grants the reward: 8 + 2 = 10.
		Assert.Equal(10, Items.ItemCount(ItemDatabase.instance.bankCurrencyId));
	}

	[Fact]
	public void VotePromptRunsTheCallbackOpensTheStoreAndCloses()
	{
		var window = GUIManager.Instance.GetWindow<UIVoteInterface>();
		int votes = 0;
		QuestActions.CutsceneActive = true;
		UIVoteInterface.Show(() => votes++);
		// During a cutscene, Show does not open the prompt.
		Assert.False(window.IsOpen);
		QuestActions.CutsceneActive = false;

		UIVoteInterface.Show(() => votes++);
		Tap(Part<Button>(window, "voteButton"));
		Assert.Equal(1, votes);
		// Voting runs the callback and opens a store URL that contains the app identifier.
		Assert.Contains(Application.identifier, Application.lastURL);
		Assert.False(window.IsOpen);

		UIVoteInterface.Show(() => votes++);
		GUIManager.Instance.GetWindow<UITutorialInterface>().Open();
		// Opening the tutorial closes the vote prompt.
		Assert.False(window.IsOpen);
		UIVoteInterface.Show(() => votes++);
		Tap(Part<Button>(window, "closeButton"));
		Assert.False(window.IsOpen);
		// The close button closes without running the callback, so votes stays at 1.
		Assert.Equal(1, votes);
	}
}
