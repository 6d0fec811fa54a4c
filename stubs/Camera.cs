// Stand-in for Unity's camera, canvas and trigger physics: a perspective camera looking along +z,
// screen-space maths, and axis-aligned BoxCollider overlaps sent as trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The first active and enabled camera.</summary>
        public static Camera main => Engine.Live().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // Half the view's height at depth 1.
        float HalfHeight => (float)Math.Tan(fieldOfView * Math.PI / 360);
        float Aspect => (float)Screen.width / Screen.height;

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            var d = world - transform.position;
            return new Vector3((d.x / (d.z * HalfHeight * Aspect) + 1) / 2 * Screen.width,
                (d.y / (d.z * HalfHeight) + 1) / 2 * Screen.height, d.z);
        }

        /// <summary>z of the screen point is the depth in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen) => transform.position + new Vector3(
            (screen.x / Screen.width * 2 - 1) * screen.z * HalfHeight * Aspect,
            (screen.y / Screen.height * 2 - 1) * screen.z * HalfHeight, screen.z);
    }

    public class Canvas : Behaviour
    {
        /// <summary>Null for a screen-space overlay canvas, where world units are pixels.</summary>
        public Camera worldCamera;
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 world) =>
            cam == null ? (Vector2)world : cam.WorldToScreenPoint(world);

        /// <summary>Where the screen point meets the rectangle's plane.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screen, Camera cam, out Vector3 world)
        {
            var plane = rect.position.z;
            if (cam == null)
            {
                world = new Vector3(screen.x, screen.y, plane);
                return true;
            }
            var depth = plane - cam.transform.position.z;
            world = cam.ScreenToWorldPoint(new Vector3(screen.x, screen.y, depth));
            return depth > 0;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screen, Camera cam, out Vector2 local)
        {
            var hit = ScreenPointToWorldPointInRectangle(rect, screen, cam, out var world);
            Vector3 offset = world - rect.position, scale = rect.lossyScale;
            local = new Vector2(offset.x / scale.x, offset.y / scale.y);
            return hit;
        }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            Vector3 ha = Vector3.Scale(size, transform.lossyScale) * 0.5f, hb = Vector3.Scale(other.size, other.transform.lossyScale) * 0.5f;
            return Math.Abs(a.x - b.x) < Math.Abs(ha.x) + Math.Abs(hb.x) && Math.Abs(a.y - b.y) < Math.Abs(ha.y) + Math.Abs(hb.y)
                && Math.Abs(a.z - b.z) < Math.Abs(ha.z) + Math.Abs(hb.z);
        }
    }

    static class Physics
    {
        static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>OnTriggerEnter, OnTriggerStay and OnTriggerExit to the scripts of both objects.</summary>
        internal static void Step()
        {
            var boxes = Engine.Live().SelectMany(g => g.GetComponents<BoxCollider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].gameObject != boxes[j].gameObject && boxes[i].Overlaps(boxes[j]))
                    {
                        var pair = contacts.Contains((boxes[j], boxes[i])) ? (boxes[j], boxes[i]) : (boxes[i], boxes[j]);
                        now.Add(pair);
                        Send(pair, contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
                    }
            foreach (var pair in contacts.Where(p => !now.Contains(p) && boxes.Contains(p.Item1) && boxes.Contains(p.Item2)))
                Send(pair, "OnTriggerExit");
            contacts = now;
        }

        static void Send((BoxCollider a, BoxCollider b) pair, string message)
        {
            foreach (var mb in pair.a.GetComponents<MonoBehaviour>()) Engine.Send(mb, message, pair.b);
            foreach (var mb in pair.b.GetComponents<MonoBehaviour>()) Engine.Send(mb, message, pair.a);
        }
    }
}
