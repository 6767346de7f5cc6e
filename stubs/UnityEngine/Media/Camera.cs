// Stand-in for UnityEngine.Camera: the main camera and the world-to-screen conversion, computed from the camera's
// transform on a full-screen perspective view (60 degree field of view).
using System;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        const float FieldOfView = 60f;
        public float farClipPlane { get; set; } = 1000f;
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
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
            hy = z * (float)Math.Tan(FieldOfView * 0.5f * Mathf.Deg2Rad);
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
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }
    }
}
