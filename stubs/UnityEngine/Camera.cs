// Stand-in for UnityEngine.Camera: a perspective camera on a 1080x1920 screen.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Fixed portrait screen size; Unity uses the real screen or render target size.
        /// </summary>
        internal const float ScreenWidth = 1080;
        internal const float ScreenHeight = 1920;

        public float fieldOfView = 60;

        /// <summary>
        /// The first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float aspect = ScreenWidth / ScreenHeight;
            float z = Math.Abs(p.z) < 1e-5f ? 1e-5f : p.z;
            float x = (p.x / (z * tan * aspect) + 1) * 0.5f * ScreenWidth;
            float y = (p.y / (z * tan) + 1) * 0.5f * ScreenHeight;
            return new Vector3(x, y, p.z);
        }
    }
}
