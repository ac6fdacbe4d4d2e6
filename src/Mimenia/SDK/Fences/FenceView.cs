/*
 * Represents one fence tile on the map. Set registers it with the map at its tile's node position,
 * OnDestroy removes it, and taps are passed to the house fence builder. The sprite can switch
 * between door and fence art.
 */
using System;
using Mimenia.SDK.Entities;
using Mimenia.SDK.GameMap;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace Mimenia.SDK.Fences
{
    public class FenceView : MonoBehaviour, IEventSystemHandler, IClickable, IMapObject
    {
        public FenceTile Tile;

        [SerializeField]
        private Sprite Door, Fence;
        
        /// <summary>
        /// Shared by every fence, so each one reports a 0.5 by 0.5 footprint with zero height.
        /// </summary>
        private static Vector3 size = new Vector3(0.5f, 0, 0.5f);
        void IClickable.OnTap()
        {
            OnTap();
        }
        private void OnTap()
        {
            HouseFenceBuilder.Instance.OnClick(this);
        }
        public bool SetDoor()
        {
            // Returns false and leaves the sprite unchanged when no door sprite is assigned, so
            // callers can tell whether a door was placed.
            if (Door != null)
            {
                gameObject.GetComponentInChildren<SpriteRenderer>().sprite = Door;
                return true;
            }
            return false;
        }
        
        public void SetFence()
        {
            if (Fence != null)
                gameObject.GetComponentInChildren<SpriteRenderer>().sprite = Fence;
        }
        
        public void Set()
        {
            MapSimple.Instance.ObjectPut(this, (Vector3)Tile.Node.position, -1);
        }
        private void OnDestroy()
        {
            MapSimple.Instance.ObjectRemove(this);
        }
        
        public Vector3 Size
        {
            get { return size; }
        }

        public bool IsClickable
        {
            get { return true; }
        }

        public bool IsDynamic
        {
            get { return false; }
        }

        /// <summary>
        /// Explicit implementations give the map interface this component's own gameObject and
        /// transform.
        /// </summary>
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
