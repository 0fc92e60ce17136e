// Stand-in for the Unity engine: rays, ray casts against box colliders, and layers.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled box collider of an active object on a layer in layerMask.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            foreach (BoxCollider box in Engine.Components<BoxCollider>())
            {
                float distance = box.enabled && (layerMask & 1 << box.gameObject.layer) != 0 ? box.Hit(ray) : -1f;
                if (distance >= 0f && distance <= maxDistance && (hitInfo.collider is null || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = box, distance = distance };
                }
            }
            return hitInfo.collider is not null;
        }
    }

    public struct LayerMask
    {
        static string[] layers;

        /// <summary>
        /// The layer's index in the project's settings (ProjectSettings/TagManager.asset), or -1.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (layers == null)
            {
                string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"));
                layers = lines.SkipWhile(l => l.Trim() != "layers:").Skip(1)
                    .TakeWhile(l => l.TrimStart().StartsWith("-")).Select(l => l.Trim().Substring(1).Trim()).ToArray();
            }
            return Array.IndexOf(layers, layerName);
        }
    }
}
