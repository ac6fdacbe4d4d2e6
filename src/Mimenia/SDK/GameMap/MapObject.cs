using UnityEngine;

namespace Mimenia.SDK.GameMap
{
	/// <summary>
	/// The map part of an entity's view.
	/// </summary>
	public class MapObject : MonoBehaviour, IClickable, IMapObject
	{
		public EntityBase Entity;

		private ComponentMapObjectData Data
		{
			get { return Entity.GetData<ComponentMapObjectData>(); }
		}

		/// <summary>
		/// A tap that the entity does not use shows it with the camera when it asks for that.
		/// </summary>
		public void OnTap()
		{
			if (!Data.SelectFirst(true) && Data.FocusOnTap)
				GameCamera.instance.ShowObject(transform);
		}

		public void ResetCollider()
		{
			MapSimple.Instance.ObjectRemove(this);
			MapSimple.Instance.ObjectPut(this, transform.position, 0);
		}

		public Vector3 Size
		{
			get { return Data.MapSize; }
		}

		public bool IsClickable
		{
			get { return Entity != null; }
		}

		public bool IsDynamic
		{
			get { return Data.IsDynamic; }
		}

		GameObject IMapObject.gameObject
		{
			get { return gameObject; }
		}

		Transform IMapObject.transform
		{
			get { return transform; }
		}
	}
}
