// Stand-in for the Unity engine: Camera, with its projection computed for real (nothing is drawn).
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0, 0, 1, 1);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture;
        float m_Aspect = -1f;

        // Unity's older names for the same settings.
        public float near { get { return nearClipPlane; } set { nearClipPlane = value; } }
        public float far { get { return farClipPlane; } set { farClipPlane = value; } }
        public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }

        public Rect pixelRect
        {
            get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
        }

        public float aspect
        {
            get { return m_Aspect > 0 ? m_Aspect : (Screen.width * rect.width) / (Screen.height * rect.height); }
            set { m_Aspect = value; }
        }

        public void ResetAspect()
        {
            m_Aspect = -1f;
        }

        // The scene's main camera: the first enabled camera on an active object named "Main Camera".
        public static Camera main
        {
            get
            {
                // This stub picks the camera by object name. Unity's Camera.main instead returns
                // the first enabled camera tagged MainCamera, whatever its name.
                foreach (GameObject root in PlayerLoop.Roots())
                {
                    foreach (Camera c in root.GetComponentsInChildren<Camera>(false))
                    {
                        if (c.enabled && c.name == "Main Camera") return c;
                    }
                }
                return null;
            }
        }

        public static Camera mainCamera { get { return main; } }

        // Half extents of the view at distance 1 (perspective) or of the box (orthographic).
        void Extents(out float hx, out float hy)
        {
            hy = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5 * Math.PI / 180.0);
            hx = hy * aspect;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float hx, hy;
            Extents(out hx, out hy);
            float d = orthographic ? 1f : p.z;
            if (d == 0) d = 1e-6f;
            return new Vector3(0.5f + 0.5f * p.x / (hx * d), 0.5f + 0.5f * p.y / (hy * d), p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
        }

        // position.z is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float vx = (position.x / Screen.width - rect.x) / rect.width;
            float vy = (position.y / Screen.height - rect.y) / rect.height;
            float hx, hy;
            Extents(out hx, out hy);
            float d = orthographic ? 1f : position.z;
            return transform.position + transform.rotation * new Vector3((vx - 0.5f) * 2f * hx * d, (vy - 0.5f) * 2f * hy * d, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float vx = (position.x / Screen.width - rect.x) / rect.width;
            float vy = (position.y / Screen.height - rect.y) / rect.height;
            float hx, hy;
            Extents(out hx, out hy);
            float x = (vx - 0.5f) * 2f * hx, y = (vy - 0.5f) * 2f * hy;
            Quaternion rot = transform.rotation;
            if (orthographic)
                return new Ray(transform.position + (rot * new Vector3(x, y, nearClipPlane)), (rot * new Vector3(0, 0, 1)));
            Vector3 dir = (rot * new Vector3(x, y, 1f));
            return new Ray(transform.position + dir * nearClipPlane, dir);
        }
    }
}
