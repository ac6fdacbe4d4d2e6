// Stand-in for the Unity engine: the base object, with copying and destroying as the engine does them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object _object) { return !IsNull(_object); }
		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object _a, Object _b) { return IsNull(_a) ? IsNull(_b) : !IsNull(_b) && ReferenceEquals(_a, _b); }
		public static bool operator !=(Object _a, Object _b) { return !(_a == _b); }
		public override bool Equals(object _other) { return ReferenceEquals(this, _other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		static bool IsNull(Object _object) { return ReferenceEquals(_object, null) || _object.destroyed; }

		/// <summary>
		/// Copies a GameObject, or a component's GameObject, with its hierarchy and the serialized fields of
		/// every component; references into the copied hierarchy point at the copies.
		/// </summary>
		public static T Instantiate<T>(T _original) where T : Object
		{
			var _component = _original as Component;
			GameObject _source = _component != null ? _component.gameObject : _original as GameObject;
			var _map = new Dictionary<Object, Object>();
			GameObject _copy = CopyTree(_source, null, _map);
			_copy.name = _source.name + "(Clone)";
			foreach (var _pair in _map)
				if (_pair.Key is Component && !(_pair.Key is Transform))
					CopyFields(_pair.Key, _pair.Value, typeof(Component), _map);
			_copy.Refresh();
			return (T)_map[_original];
		}

		static GameObject CopyTree(GameObject _source, Transform _parent, Dictionary<Object, Object> _map)
		{
			var _copy = new GameObject(_source.name) { active = _source.active };
			if (_source.transform is RectTransform)
				_copy.AddComponent<RectTransform>();
			_map[_source] = _copy;
			_map[_source.transform] = _copy.transform;
			_copy.transform.localPosition = _source.transform.localPosition;
			_copy.transform.localRotation = _source.transform.localRotation;
			_copy.transform.localScale = _source.transform.localScale;
			if (_parent != null)
			{
				_copy.transform.parentRef = _parent;
				_parent.children.Add(_copy.transform);
			}
			foreach (var _component in _source.components)
			{
				if (_component is Transform)
					continue;
				var _new = (Component)Activator.CreateInstance(_component.GetType());
				_new.gameObject = _copy;
				_copy.components.Add(_new);
				_map[_component] = _new;
			}
			foreach (var _child in _source.transform.children)
				CopyTree(_child.gameObject, _copy.transform, _map);
			return _copy;
		}

		static bool IsPlainSerializable(object _value)
		{
			Type _type = _value == null ? null : _value.GetType();
			return _type != null && _type.IsClass && !(_value is Object) && _type.IsDefined(typeof(SerializableAttribute), false) && _type.Assembly != typeof(object).Assembly;
		}

		static void CopyFields(object _from, object _to, Type _base, Dictionary<Object, Object> _map)
		{
			if (_from is Behaviour)
				((Behaviour)_to).enabledSelf = ((Behaviour)_from).enabledSelf;
			for (Type _type = _from.GetType(); _type != _base && _type != null; _type = _type.BaseType)
				foreach (var _field in _type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (IsSerialized(_field))
						_field.SetValue(_to, MapValue(_field.GetValue(_from), _map));
		}

		internal static bool IsSerialized(FieldInfo _field)
		{
			return !_field.IsDefined(typeof(NonSerializedAttribute)) && (_field.IsPublic || _field.IsDefined(typeof(SerializeField), true));
		}

		static object MapValue(object _value, Dictionary<Object, Object> _map)
		{
			Object _mapped;
			if (_value is Object && _map.TryGetValue((Object)_value, out _mapped))
				return _mapped;
			var _list = _value as IList;
			if (_list == null && IsPlainSerializable(_value))
			{
				// A serializable class of the game is copied by value, as the engine does.
				object _copyOf = RuntimeHelpers.GetUninitializedObject(_value.GetType());
				CopyFields(_value, _copyOf, typeof(object), _map);
				return _copyOf;
			}
			// A public field holding a non-list object, such as a Dictionary, is shared with the
			// copy here; Unity does not serialize dictionaries, so its copy keeps the value from
			// the field's initializer.
			if (_list == null)
				return _value;
			IList _copy = _value is Array ? (IList)Array.CreateInstance(_value.GetType().GetElementType(), _list.Count) : (IList)Activator.CreateInstance(_value.GetType());
			for (int i = 0; i < _list.Count; i++)
			{
				if (_copy.IsFixedSize)
					_copy[i] = MapValue(_list[i], _map);
				else
					_copy.Add(MapValue(_list[i], _map));
			}
			return _copy;
		}

		/// <summary>
		/// Destroys at once: OnDisable and OnDestroy run, and the object then compares equal to null.
		/// </summary>
		public static void Destroy(Object _object)
		{
			// Unity puts the actual destruction off until after the current frame's update loop,
			// so there the object stays non-null until then. Unity also destroys assets such as
			// materials, which this stub's cast to Component rejects.
			if (_object == null)
				return;
			var _gameObject = _object as GameObject;
			if (_gameObject == null)
			{
				var _component = (Component)_object;
				_component.Refresh(false);
				_component.gameObject.components.Remove(_component);
				_component.SendDestroy();
				return;
			}
			_gameObject.active = false;
			_gameObject.Refresh();
			_gameObject.SendDestroy();
			if (_gameObject.transform.parentRef != null)
				_gameObject.transform.parentRef.children.Remove(_gameObject.transform);
			_gameObject.transform.parentRef = null;
		}
	}

	public class Component : Object
	{
		internal bool awoken;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool _includeInactive = false) { return gameObject.GetComponentsInChildren<T>(_includeInactive); }

		internal virtual void Refresh(bool _active) { }

		internal void SendDestroy()
		{
			if (awoken)
				Engine.Send(this, "OnDestroy");
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledSelf = true;
		internal bool isOn;
		internal bool started;

		public bool enabled
		{
			get { return enabledSelf; }
			set { enabledSelf = value; Refresh(gameObject.activeInHierarchy); }
		}

		public bool isActiveAndEnabled { get { return isOn; } }

		/// <summary>
		/// Awake when first active, then OnEnable or OnDisable when being on changes.
		/// </summary>
		internal override void Refresh(bool _active)
		{
			if (_active && !awoken)
			{
				awoken = true;
				Engine.Send(this, "Awake");
				_active = gameObject.activeInHierarchy;
			}
			bool _on = _active && enabledSelf && awoken && !destroyed;
			if (_on == isOn)
				return;
			isOn = _on;
			Engine.Send(this, _on ? "OnEnable" : "OnDisable");
		}
	}
}
