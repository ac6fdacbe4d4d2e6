// Stand-in for the Unity engine: game objects with their components and active state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active = true;

		public Transform transform { get; private set; }

		public GameObject(string _name)
		{
			name = _name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		/// <summary>
		/// The first active object of that name.
		/// </summary>
		public static GameObject Find(string _name)
		{
			// Unity also accepts a path with '/' steps through the hierarchy; this stub matches
			// only the whole name, so such a path finds nothing unless an object carries that
			// exact name.
			return all.Find(_object => _object.name == _name && _object.activeInHierarchy);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && active && (transform.parentRef == null || transform.parentRef.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool _value)
		{
			active = _value;
			Refresh();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the required components first; Awake and OnEnable run at once when the object is active.
		/// </summary>
		public Component AddComponent(Type _type)
		{
			foreach (RequireComponent _require in _type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(_require.type) == null)
					AddComponent(_require.type);
			var _component = (Component)Activator.CreateInstance(_type);
			_component.gameObject = this;
			if (_component is RectTransform)
			{
				var _rect = (RectTransform)_component;
				_rect.TakePlaceOf(transform);
				components[0] = transform = _rect;
				return _rect;
			}
			components.Add(_component);
			_component.Refresh(activeInHierarchy);
			return _component;
		}

		public T GetComponent<T>()
		{
			foreach (var _component in components)
				if (_component is T)
					return (T)(object)_component;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var _list = new List<T>();
			foreach (var _component in components)
				if (_component is T)
					_list.Add((T)(object)_component);
			return _list.ToArray();
		}

		internal Component GetComponent(Type _type)
		{
			foreach (var _component in components)
				if (_type.IsInstanceOfType(_component))
					return _component;
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			var _found = GetComponentsInChildren<T>(false);
			return _found.Length > 0 ? _found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool _includeInactive = false)
		{
			var _list = new List<T>();
			Collect(_list, _includeInactive);
			return _list.ToArray();
		}

		void Collect<T>(List<T> _list, bool _includeInactive)
		{
			if (!_includeInactive && !activeInHierarchy)
				return;
			_list.AddRange(GetComponents<T>());
			foreach (var _child in transform.children)
				_child.gameObject.Collect(_list, _includeInactive);
		}

		internal void Refresh()
		{
			bool _active = activeInHierarchy;
			foreach (var _component in components.ToArray())
				if (!_component.destroyed)
					_component.Refresh(_active);
			foreach (var _child in transform.children.ToArray())
				_child.gameObject.Refresh();
		}

		internal void SendDestroy()
		{
			foreach (var _component in components.ToArray())
				_component.SendDestroy();
			foreach (var _child in transform.children.ToArray())
				_child.gameObject.SendDestroy();
			destroyed = true;
			all.Remove(this);
		}
	}
}
