using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.GameMap
{
	/// <summary>
	/// The objects on the map, by where they stand.
	/// </summary>
	public class MapSimple : MonoBehaviour
	{
		public static MapSimple Instance { get; private set; }

		public Dictionary<IMapObject, Vector3> Objects = new Dictionary<IMapObject, Vector3>();

		void Awake()
		{
			Instance = this;
		}

		public void ObjectPut(IMapObject _object, Vector3 _position, int _rotation)
		{
			Objects[_object] = _position;
		}

		public void ObjectRemove(IMapObject _object)
		{
			Objects.Remove(_object);
		}
	}
}
