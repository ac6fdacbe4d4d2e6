using System;
using Mimenia.SDK.GameMap;
using UnityEngine;

/// <summary>
/// How an entity sits on the map and takes taps.
/// </summary>
public class ComponentMapObjectData
{
	/// <summary>
	/// A tap; the handler returns true when it used the tap.
	/// </summary>
	public event Func<bool, bool> OnSelectFirst;
	public bool IsDraggable = true;
	public bool IsDynamic;
	/// <summary>
	/// A tap that nothing used moves the camera to the object.
	/// </summary>
	public bool FocusOnTap;
	public Vector3 MapSize = Vector3.one;
	public MapObject mapObject;

	public bool SelectFirst(bool _value)
	{
		return OnSelectFirst != null && OnSelectFirst(_value);
	}

	/// <summary>
	/// Puts the view on the map again where it stands now.
	/// </summary>
	public void IsClickableReset(EntityBase _entity)
	{
		if (mapObject != null)
			mapObject.ResetCollider();
	}
}
