// Stand-in for UnityEngine.Camera: projection settings and the world/viewport/screen conversions, computed from the
// camera's transform on a full-screen view (perspective or orthographic).
using System;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }

        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Object o in EngineLoop.FindObjects(typeof(Camera), false))
                {
                    Camera c = (Camera)o;
                    if (c.isActiveAndEnabled && c.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        // Half extents of the view at distance z in camera space.
        void Half(float z, out float hx, out float hy)
        {
            hy = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            hx = hy * aspect;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 d = Quaternion.Inverse(t.rotation) * (position - t.position);
            float hx, hy;
            Half(d.z, out hx, out hy);
            if (hx == 0f || hy == 0f) return new Vector3(0.5f, 0.5f, d.z);
            return new Vector3(0.5f + 0.5f * d.x / Math.Abs(hx), 0.5f + 0.5f * d.y / Math.Abs(hy), d.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float hx, hy;
            Half(position.z, out hx, out hy);
            Vector3 d = new Vector3((position.x - 0.5f) * 2f * Math.Abs(hx), (position.y - 0.5f) * 2f * Math.Abs(hy), position.z);
            return transform.position + transform.rotation * d;
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
        }
        public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z); }
        public Vector3 ViewportToScreenPoint(Vector3 position) { return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z); }
    }
}
