// Stand-in for Unity's UI, events and event system: widgets keep what they show; a click on a button
// invokes its onClick.
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction _call) { calls.Add(_call); }
		public void RemoveAllListeners() { calls.Clear(); }

		public void Invoke()
		{
			foreach (var _call in calls.ToArray())
				_call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData _eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData _eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData _eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData _eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData _eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData _eventData); }
}

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		public Material material;
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	[RequireComponent(typeof(RectTransform))]
	public class Slider : MonoBehaviour
	{
		public float value;
	}

	[RequireComponent(typeof(RectTransform))]
	public class Button : MonoBehaviour, IPointerClickHandler
	{
		public UnityEvent onClick = new UnityEvent();

		/// <summary>
		/// Any click invokes onClick, whatever the pointer button and with no active or
		/// interactable check, unlike Unity's Button, which ignores clicks other than the left
		/// button and those on an inactive or non-interactable button.
		/// </summary>
		public void OnPointerClick(PointerEventData _eventData)
		{
			onClick.Invoke();
		}
	}
}
