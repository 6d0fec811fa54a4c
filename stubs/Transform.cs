// Stand-in for Unity's Transform and RectTransform: position and scale in a parent chain, no rotation.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parent_;
            set => SetParent(value);
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            var world = position;
            parent_?.children.Remove(this);
            parent_ = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            if (p != null) Engine.Wake(gameObject);
        }

        internal Vector3 lossyScale => parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale);

        public Vector3 position
        {
            get => parent_ == null ? localPosition : parent_.position + Vector3.Scale(parent_.lossyScale, localPosition);
            set
            {
                if (parent_ == null) { localPosition = value; return; }
                Vector3 offset = value - parent_.position, scale = parent_.lossyScale;
                localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
            }
        }

        public void SetAsLastSibling()
        {
            // A root transform keeps its place here, whereas Unity moves a root object to the end
            // of its scene's root list.
            if (parent_ == null) return;
            parent_.children.Remove(this);
            parent_.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
