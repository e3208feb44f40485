// Stand-in for the engine's (Unity's) Transform: a hierarchy of local position, rotation and scale,
// with the world values worked out through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Vector3 local_position;
        Quaternion local_rotation = Quaternion.identity;
        Vector3 local_scale = Vector3.one;
        Transform parent_transform;
        internal readonly List<Transform> children = new List<Transform>();

        // Set on every change, here or above; nothing clears it but a script.
        public bool hasChanged { get; set; }

        void Changed()
        {
            hasChanged = true;
            foreach (var child in children) child.Changed();
        }

        public Vector3 localPosition { get => local_position; set { local_position = value; Changed(); } }
        public Vector3 localScale { get => local_scale; set { local_scale = value; Changed(); } }

        public Quaternion localRotation
        {
            get => local_rotation;
            set { local_rotation = Quaternion.Dot(value, value) < 1e-12f ? Quaternion.identity : value; Changed(); }
        }

        public Vector3 lossyScale => parent == null ? local_scale : Vector3.Scale(parent.lossyScale, local_scale);

        public Vector3 position
        {
            get => parent == null ? local_position : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, local_position);
            set => localPosition = parent == null ? value : Divide(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale);
        }

        public Quaternion rotation
        {
            get => parent == null ? local_rotation : parent.rotation * local_rotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Matrix4x4 localToWorldMatrix => Matrix4x4.TRS(position, rotation, lossyScale);

        static Vector3 Divide(Vector3 v, Vector3 s) =>
            new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);

        public Transform parent { get => parent_transform; set => SetParent(value, true); }

        public void SetParent(Transform new_parent) => SetParent(new_parent, true);

        public void SetParent(Transform new_parent, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            parent_transform?.children.Remove(this);
            parent_transform = new_parent;
            new_parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                localScale = new_parent == null ? scale : Divide(scale, new_parent.lossyScale);
            }
            Changed();
            if (!was && gameObject.activeInHierarchy) Engine.Activate(gameObject);
            else if (was && !gameObject.activeInHierarchy) Engine.Deactivate(gameObject);
        }

        public void SetPositionAndRotation(Vector3 new_position, Quaternion new_rotation)
        {
            position = new_position;
            rotation = new_rotation;
        }

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir != Vector3.zero) rotation = Quaternion.LookRotation(dir);
        }

        // In the transform's own space, as the engine does by default.
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Translate(Vector3 translation) => position = position + rotation * translation;

        /// <summary>
        /// This stub loops over a copy of the children, so reparenting one mid-loop skips none,
        /// unlike Unity, whose enumerator walks the live children by index.
        /// </summary>
        public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();
    }
}
