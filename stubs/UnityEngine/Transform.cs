// Stand-in for the Unity engine: where an object is, under its parent.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The local pose under the parent, and the world pose derived from it.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Setting it keeps the world position and rotation.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                SetParent(value);
                position = worldPosition;
                rotation = worldRotation;
                Engine.Awaken(gameObject);
            }
        }

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 up => rotation * Vector3.up;

        /// <summary>
        /// Moves along its own axes.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            position += rotation * new Vector3(x, y, z);
        }

        /// <summary>
        /// Turns about its own axes by Euler angles in degrees.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }

        public void Rotate(float x, float y, float z)
        {
            Rotate(new Vector3(x, y, z));
        }

        internal void SetParent(Transform value)
        {
            (parentTransform is null ? Engine.roots : parentTransform.children).Remove(this);
            parentTransform = value;
            (value is null ? Engine.roots : value.children).Add(this);
        }

        internal Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parentTransform is null ? inParent : parentTransform.TransformPoint(inParent);
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parentTransform is null ? point : parentTransform.InverseTransformPoint(point);
            return InverseTransformVector(inParent - localPosition, false);
        }

        /// <summary>
        /// Undoes this transform's rotation and scale, and its parents' too unless local alone.
        /// </summary>
        internal Vector3 InverseTransformVector(Vector3 vector, bool throughParents = true)
        {
            if (throughParents && parentTransform is not null)
            {
                vector = parentTransform.InverseTransformVector(vector);
            }
            Vector3 turned = Quaternion.Inverse(localRotation) * vector;
            return new Vector3(turned.x / localScale.x, turned.y / localScale.y, turned.z / localScale.z);
        }
    }
}
