// Part of the engine stand-in (UnityEngine): Camera as a plain pinhole (or orthographic) model over its transform, looking along +Z, screen y up from the bottom.
using System;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum StereoTargetEyeMask { None = 0, Left = 1, Right = 2, Both = 3 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, farClipPlane = 1000f, orthographicSize = 5f, depth;
        float m_near = 0.3f;
        // As in the engine, the near plane is never closer than 0.01.
        public float nearClipPlane { get { return m_near; } set { m_near = Mathf.Max(value, 0.01f); } }
        public bool orthographic;
        public int cullingMask = -1, targetDisplay;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        public RenderTexture targetTexture;
        public StereoTargetEyeMask stereoTargetEye = StereoTargetEyeMask.Both;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        float m_Aspect = -1f;

        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                var objects = EngineLoop.AllObjects;
                for (int i = 0; i < objects.Count; i++)
                {
                    GameObject go = objects[i];
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    foreach (var c in go.components) if (c is Camera cam && cam.enabled && !cam.destroyed) return cam;
                }
                return null;
            }
        }

        public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
        public float aspect
        {
            get { if (m_Aspect > 0f) return m_Aspect; Rect r = pixelRect; return r.height > 0f ? r.width / r.height : 1f; }
            set { m_Aspect = value; }
        }

        // Half the visible height at a view depth.
        float HalfHeight(float depth) { return orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Math.PI / 360.0); }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float hy = HalfHeight(l.z), hx = hy * aspect;
            Rect r = pixelRect;
            return new Vector3(r.x + (l.x / hx + 1f) * 0.5f * r.width, r.y + (l.y / hy + 1f) * 0.5f * r.height, l.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Rect r = pixelRect;
            float hy = HalfHeight(position.z), hx = hy * aspect;
            var l = new Vector3(((position.x - r.x) / r.width * 2f - 1f) * hx, ((position.y - r.y) / r.height * 2f - 1f) * hy, position.z);
            return transform.position + transform.rotation * l;
        }

        // The ray starts on the near plane, as in the engine.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 start = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(start, orthographic ? transform.forward : start - transform.position);
        }
    }
}
