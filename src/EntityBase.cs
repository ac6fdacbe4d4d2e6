/*
 * An entity's logic lives on this object, while its visible copy is a separate object made from
 * the data's prefab in OnBuilt. ViewObjectCreate links the two both ways, through the copy's
 * MapObject and the map-object data, and hands the entity and its data to every IEntityView in the
 * copy. Position reads and writes go to the view, so they need it to exist. Destroy takes the view
 * down before the entity's own object.
 */
using Mimenia.SDK.Entities;
using Mimenia.SDK.GameMap;
using Mimenia.SDK.Render;
using UnityEngine;

/// <summary>
/// An entity of the map. Its view, a copy of its data's prefab, is made apart from it.
/// </summary>
[RequireComponent(typeof(ComponentMapObject))]
public class EntityBase : MonoBehaviour
{
	public EntityData EntityData { get; set; }
	public EntityController Controller { get; set; }
	public MapObject ViewObject { get; private set; }

	public Player Player
	{
		// Needs Controller to be set; with no controller this throws.
		get { return Controller.Player; }
	}

	public Transform ViewObjectTransform
	{
		get { return ViewObject.transform; }
	}

	public GameObject ViewGameObject
	{
		get { return ViewObject.gameObject; }
	}

	public Vector3 ViewObjectPosition
	{
		get { return ViewObjectTransform.position; }
		set { ViewObjectTransform.position = value; }
	}

	void Awake()
	{
		Init();
	}

	/// <summary>
	/// Runs from Awake; EntityData and Controller are set by then.
	/// </summary>
	protected virtual void Init()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnBuilt()
	{
		ViewObjectCreate();
	}

	public virtual void Destroy(bool _isClearing = false, bool _removeViewObject = true)
	{
		// The view survives when the caller asks to keep it or none was made; OnViewDisable runs
		// while the view still exists, before it is destroyed.
		if (_removeViewObject && ViewObject != null)
		{
			OnViewDisable();
			ViewObjectDestructor();
			ViewObject = null;
		}
		Object.Destroy(gameObject);
	}

	public T GetData<T>() where T : ComponentMapObjectData
	{
		return (T)GetComponent<ComponentMapObject>().Data;
	}

	public void ViewObjectCreate()
	{
		GameObject view = ViewObjectInstantiate(EntityData);
		view.transform.position = transform.position;
		ViewObject = view.GetComponent<MapObject>() ?? view.AddComponent<MapObject>();
		ViewObject.Entity = this;
		GetData<ComponentMapObjectData>().mapObject = ViewObject;
		// Passing true reaches parts on inactive children as well.
		foreach (var part in view.GetComponentsInChildren<IEntityView>(true))
			part.Init(this, EntityData);
		OnViewEnable();
	}

	protected virtual GameObject ViewObjectInstantiate(EntityData _entity)
	{
		GameObject view = Instantiate(_entity.prefab);
		view.SetActive(true);
		return view;
	}

	protected virtual void ViewObjectDestructor()
	{
		Object.Destroy(ViewGameObject);
	}

	protected virtual void OnViewEnable()
	{
	}

	protected virtual void OnViewDisable()
	{
	}

	/// <summary>
	/// The entity data id and the position.
	/// </summary>
	public virtual JsonObject Serialize()
	{
		Vector3 position = ViewObjectPosition;
		return new JsonObject { { "id", EntityData.id }, { "x", position.x }, { "y", position.y }, { "z", position.z } };
	}

	public virtual void Deserialize(JsonObject _data)
	{
		// This writes the entity's own position, which ViewObjectCreate then copies to the view,
		// so it must run before the view is made to place it.
		transform.position = new Vector3(_data.Get("x", 0f), _data.Get("y", 0f), _data.Get("z", 0f));
	}
}
