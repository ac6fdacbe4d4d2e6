/*
 * Keeps one shared full-screen Image that sits directly behind the open window or menu and fades
 * in and out through a TweenAlpha. The static Show, ShowTransparent and Close calls look up the
 * instance among GUIManager's children (inactive ones included) if Awake has not set it yet. They
 * then move it so it is drawn just before the target. Clicking the background closes all windows.
 * While the road-edit interface is active, the click position goes to MapClick subscribers
 * instead.
 */
using System.Collections.Generic;
using Mimenia.SDK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;


namespace Mimenia.SDK.GUI
{
	[RequireComponent (typeof(Image))]
	public class WindowBackground : MonoBehaviour, IPointerClickHandler   {

		public static WindowBackground Instance { get; private set; }
		private Image backImage;
		private TweenAlpha alphaTweener;
		private static Color shadow = Color.white;
		private static Color transparent = new Color (0,0,0,0);


		public event MapClickHandler MapClick;

		public delegate void MapClickHandler(Vector2 worldPoint);

		void Awake()
		{
			// Only the first instance to wake claims the singleton and caches its Image. Every
			// instance still caches its own tweener below.
			if (Instance == null) {
				Instance = this;
				backImage = this.GetComponent<Image>();
			}
			alphaTweener = GetComponent<TweenAlpha> ();
			alphaTweener.duration = 0.2f;
		}

		public void OnPointerClick (PointerEventData eventData)
		{
			if (UIRoadEditInterface.Instance == null || !UIRoadEditInterface.Instance.isActiveAndEnabled) {
				// Close only runs when GUIManager reports open windows, so clicks on an idle
				// background do nothing.
				if (GUIManager.Instance.AnyWindowsOpened (true, false)) {
                    GUIManager.Instance.CloseAllWindows(false);
					Close();
				}
			}
		    else
			{
                // Forwards the pointer position from the event data unchanged.
                MapClick.Invoke(eventData.position);

		    }
		}


		public void Show(RectTransform windowTransform, bool black) {
			// The fade is reset only when the object is reactivated, so re-showing a visible
			// background continues from its current alpha.
			if (!gameObject.activeInHierarchy) {
				gameObject.SetActive (true);
				alphaTweener.ResetToBeginning ();
			}
		
			backImage.enabled = true;
			// True selects the shadow colour, false a fully transparent tint that still receives
			// clicks.
			backImage.color = black ? shadow : transparent;

			// This removes the hide callback that Close installs. Without it, a pending close
			// would disable the image after it had been shown again.
			alphaTweener.onFinished = null;

			alphaTweener.PlayForward ();
		
			// Reparenting first makes the window's sibling index valid within the same parent. For
			// example, a window at index 3 puts the background at 2, rendering it just behind the
			// window.
			Instance.transform.SetParent (windowTransform.parent);
			Instance.transform.SetSiblingIndex ( windowTransform.GetSiblingIndex() - 1);

        }

        public static void Show(bool show, WindowBase window)
		{	
			if (show == false) {
				Close ();
			} else {
				if (Instance == null) {
					// The true argument includes inactive children, since a closed background may
					// be deactivated.
					var helpers = GUIManager.Instance.gameObject.GetComponentsInChildren<WindowBackground>(true);
					if (helpers != null && helpers.Length > 0) {
						Instance = helpers [0];
						Instance.backImage = Instance.gameObject.GetComponent<Image> ();
					} else {
						return;
					}

				} 
				RectTransform windowTransform = window.transform as RectTransform;
				Instance.Show (windowTransform,true);

			}
		}

		public static void ShowTransparent(WindowBase window)
		{
			if (Instance == null) {
				var helpers = GUIManager.Instance.gameObject.GetComponentsInChildren<WindowBackground>(true);
				if (helpers != null && helpers.Length > 0) {
					Instance = helpers [0];
					Instance.backImage = Instance.gameObject.GetComponent<Image> ();
				} else {
					return;
				}

			} 
			RectTransform windowTransform = window.transform as RectTransform;
			Instance.Show (windowTransform,false);
		}

		/// <summary>
		/// Menus always get the transparent background, never the shadow.
		/// </summary>
		public static void Show(bool show, MenuBase menu)
		{	
			if (show == false) {
				Close ();
			} else {
				if (Instance == null) {
					var helpers = GUIManager.Instance.gameObject.GetComponentsInChildren<WindowBackground>(true);
					if (helpers != null && helpers.Length > 0) {
						Instance = helpers [0];
						Instance.backImage = Instance.gameObject.GetComponent<Image> ();
					} else {
						return;
					}

				}
				RectTransform menuTransform = menu.transform as RectTransform;
				Instance.Show (menuTransform,false);

			}
		}



		public static void Close()
		{
			if (Instance == null) {
				var helpers = GUIManager.Instance.gameObject.GetComponentsInChildren<WindowBackground>(true);
				if (helpers != null && helpers.Length > 0) {
					Instance = helpers [0];
					Instance.backImage = Instance.gameObject.GetComponent<Image> ();
					// Unlike the Show paths, Close also caches the tweener, because it drives
					// PlayReverse directly.
					Instance.alphaTweener = Instance.gameObject.GetComponent<TweenAlpha> ();
				} else {
					return;
				}
			}

			// Replaces any earlier callback list. When the reverse fade ends, the image is
			// disabled so it stops catching raycasts.
			Instance.alphaTweener.onFinished = new List<EventDelegate>(){
				new EventDelegate(()=>{
					Instance.backImage.enabled = false;
					Instance.backImage.color = transparent;
				})
			};
	

			Instance.alphaTweener.PlayReverse ();

		

		}



	}
}
