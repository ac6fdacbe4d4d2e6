// Stand-in for the Unity engine: the transform hierarchy, its children kept in sibling order.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentRef;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentRef; }
			set { SetParent(value); }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int _index) { return children[_index]; }
		/// <summary>
		/// Only direct children are searched, by exact name, so a path such as "A/B" matches
		/// nothing, unlike Unity's Find, which follows a slash-separated path down the hierarchy.
		/// </summary>
		public Transform Find(string _name) { return children.Find(_child => _child.name == _name); }

		public void SetParent(Transform _parent)
		{
			SetParent(_parent, true);
		}

		/// <summary>
		/// The same parent again keeps the sibling index.
		/// </summary>
		public void SetParent(Transform _parent, bool _worldPositionStays)
		{
			if (_parent == parentRef)
				return;
			Vector3 _position = position;
			Quaternion _rotation = rotation;
			Vector3 _scale = lossyScale;
			if (parentRef != null)
				parentRef.children.Remove(this);
			parentRef = _parent;
			if (_parent != null)
				_parent.children.Add(this);
			if (_worldPositionStays)
			{
				position = _position;
				rotation = _rotation;
				localScale = _parent == null ? _scale : Divide(_scale, _parent.lossyScale);
			}
			gameObject.Refresh();
		}

		public Vector3 position
		{
			get { return parentRef == null ? localPosition : parentRef.TransformPoint(localPosition); }
			set { localPosition = parentRef == null ? value : parentRef.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentRef == null ? localRotation : parentRef.rotation * localRotation; }
			set { localRotation = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value; }
		}

		Vector3 lossyScale
		{
			get { return parentRef == null ? localScale : Vector3.Scale(parentRef.lossyScale, localScale); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 _point)
		{
			Vector3 _local = localPosition + localRotation * Vector3.Scale(localScale, _point);
			return parentRef == null ? _local : parentRef.TransformPoint(_local);
		}

		Vector3 InverseTransformPoint(Vector3 _point)
		{
			if (parentRef != null)
				_point = parentRef.InverseTransformPoint(_point);
			return Divide(Quaternion.Inverse(localRotation) * (_point - localPosition), localScale);
		}

		static Vector3 Divide(Vector3 _a, Vector3 _b)
		{
			return new Vector3(_b.x == 0 ? 0 : _a.x / _b.x, _b.y == 0 ? 0 : _a.y / _b.y, _b.z == 0 ? 0 : _a.z / _b.z);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}

		public void SetSiblingIndex(int _index)
		{
			// A root transform keeps no order here, so SetSiblingIndex does nothing and
			// GetSiblingIndex gives 0, unlike Unity, which orders root objects among the scene's
			// roots.
			if (parentRef == null)
				return;
			parentRef.children.Remove(this);
			parentRef.children.Insert(Mathf.Max(0, System.Math.Min(_index, parentRef.children.Count)), this);
		}

		public int GetSiblingIndex()
		{
			return parentRef == null ? 0 : parentRef.children.IndexOf(this);
		}
	}

	public class RectTransform : Transform
	{
		internal void TakePlaceOf(Transform _old)
		{
			gameObject = _old.gameObject;
			localPosition = _old.localPosition;
			localRotation = _old.localRotation;
			localScale = _old.localScale;
			parentRef = _old.parentRef;
			if (parentRef != null)
				parentRef.children[parentRef.children.IndexOf(_old)] = this;
			children = _old.children;
			foreach (var _child in children)
				_child.parentRef = this;
		}
	}
}
