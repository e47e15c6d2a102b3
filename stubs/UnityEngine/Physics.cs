// Stand-in for the Unity engine: Physics.Raycast against the enabled colliders of the scene.
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, -1);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, -1);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            Ray ray = new Ray(origin, direction);
            hitInfo = new RaycastHit();
            float best = distance;
            bool hit = false;
            foreach (GameObject root in PlayerLoop.Roots())
            {
                foreach (Collider c in root.GetComponentsInChildren<Collider>(false))
                {
                    if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                    float t = c.Intersect(ray);
                    if (t < 0 || t > best) continue;
                    best = t;
                    hit = true;
                    hitInfo.collider = c;
                    hitInfo.point = ray.GetPoint(t);
                    hitInfo.distance = t;
                }
            }
            return hit;
        }
    }
}
