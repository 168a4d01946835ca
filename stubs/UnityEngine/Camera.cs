// Stand-in for the Unity 4 engine (the host): cameras (perspective projection between screen and world), colliders
// and Physics raycasts against enabled box colliders.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        private float nearClipPlane = 0.3f;
        private float farClipPlane = 1000f;
        private float aspectValue = -1f;
        public RenderTexture targetTexture;

        // Nothing is rendered here.
        public void Render()
        {
        }

        public float far
        {
            get { return farClipPlane; }
            set { farClipPlane = value; }
        }

        public float aspect
        {
            get { return aspectValue > 0f ? aspectValue : (float)Screen.width / Screen.height; }
            set { aspectValue = value; }
        }

        // The enabled camera on the object tagged "MainCamera" (or named "Main Camera").
        public static Camera main
        {
            get
            {
                // Unity's Camera.main goes by the MainCamera tag only; accepting the name "Main
                // Camera" is this stub's own.
                foreach (GameObject go in Engine.SceneObjects())
                    if (go.activeInHierarchy && (go.tag == "MainCamera" || go.name == "Main Camera"))
                    {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled)
                            return c;
                    }
                return null;
            }
        }

        public static Camera mainCamera { get { return main; } }

        private Vector3 HalfExtent(float distance)
        {
            float half = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
            return new Vector3(half * aspect, half, distance);
        }

        private Vector3 ToViewLocal(Vector3 screen, float distance)
        {
            Vector3 e = HalfExtent(distance);
            return new Vector3((screen.x / Screen.width * 2f - 1f) * e.x, (screen.y / Screen.height * 2f - 1f) * e.y, distance);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Quaternion rot = transform.rotation;
            Vector3 local = ToViewLocal(position, 1f);
            return new Ray(transform.position + rot * (local * nearClipPlane), rot * local);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * ToViewLocal(position, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector3 e = HalfExtent(local.z);
            return new Vector3((local.x / e.x + 1f) * 0.5f * Screen.width, (local.y / e.y + 1f) * 0.5f * Screen.height, local.z);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        internal float distance;

        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collider : Component
    {
        private bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set { enabledFlag = value; }
        }

        /// <summary>
        /// Every collider is a box here, a unit box for the base class; in Unity sphere, capsule
        /// and mesh colliders have their own shapes.
        /// </summary>
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }

        public Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(transform.lossyScale, LocalSize);
                Vector3 size = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
                return new Bounds(transform.TransformPoint(LocalCenter), size);
            }
        }

        // Ray against the collider's box, in its own (rotated, scaled) space: the slab test.
        internal bool Raycast(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Quaternion inv = Quaternion.Inverse(transform.rotation);
            Vector3 scale = Vector3.Scale(transform.lossyScale, LocalSize);
            Vector3 half = new Vector3(Mathf.Abs(scale.x), Mathf.Abs(scale.y), Mathf.Abs(scale.z)) * 0.5f;
            Vector3 origin = inv * (ray.origin - transform.TransformPoint(LocalCenter));
            Vector3 dir = inv * ray.direction;
            // With tMin starting at 0, a ray that starts inside the box hits it at distance 0,
            // whereas Unity's raycasts do not detect a collider the ray starts inside.
            float tMin = 0f, tMax = maxDistance;
            for (int axis = 0; axis < 3; axis++)
            {
                float h = Mathf.Max(half[axis], 1e-4f);
                if (Mathf.Abs(dir[axis]) < 1e-8f)
                {
                    if (origin[axis] < -h || origin[axis] > h)
                        return false;
                    continue;
                }
                float t1 = (-h - origin[axis]) / dir[axis];
                float t2 = (h - origin[axis]) / dir[axis];
                tMin = Mathf.Max(tMin, Mathf.Min(t1, t2));
                tMax = Mathf.Min(tMax, Mathf.Max(t1, t2));
                if (tMin > tMax)
                    return false;
            }
            hit.collider = this;
            hit.distance = tMin;
            hit.point = ray.GetPoint(tMin);
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }

    public static class Physics
    {
        private static RaycastHit[] RaycastAll(Ray ray, float distance)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            // Layers are not looked at here; Unity's Physics.Raycast without a layer mask skips
            // the Ignore Raycast layer.
            foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                RaycastHit hit;
                if (c.enabled && c.Raycast(ray, distance, out hit))
                    hits.Add(hit);
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        public static RaycastHit[] RaycastAll(Ray ray)
        {
            return RaycastAll(ray, Mathf.Infinity);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            RaycastHit[] hits = RaycastAll(ray, distance);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, Mathf.Infinity);
        }
    }
}
