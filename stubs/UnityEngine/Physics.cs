// Stand-in for Unity's 2-D physics (plain: bodies move by velocity, gravity and impulses; no solver), the 3-D trigger colliders and OnMouse* dispatch
// (and the pointer events a Physics2DRaycaster gives).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        RigidbodyType2D type;
        Vector2 force;
        float torque;
        Vector2? movePosition;
        float? moveRotation;

        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool simulated { get; set; } = true;

        public RigidbodyType2D bodyType
        {
            get => type;
            set
            {
                type = value;
                if (value == RigidbodyType2D.Static)
                {
                    velocity = Vector2.zero;
                    angularVelocity = 0f;
                }
            }
        }

        public bool isKinematic
        {
            get => type == RigidbodyType2D.Kinematic;
            set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
        }

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public float rotation
        {
            get => transform.eulerAngles.z;
            set
            {
                Vector3 e = transform.eulerAngles;
                transform.eulerAngles = new Vector3(e.x, e.y, value);
            }
        }

        internal bool Dynamic => simulated && type == RigidbodyType2D.Dynamic;

        // Force acts over the next step; Impulse changes the velocity now.
        public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force)
        {
            if (!Dynamic)
            {
                return;
            }
            if (mode == ForceMode2D.Impulse)
            {
                velocity += f / mass;
            }
            else
            {
                force += f;
            }
        }

        public void AddTorque(float t, ForceMode2D mode = ForceMode2D.Force)
        {
            if (!Dynamic)
            {
                return;
            }
            if (mode == ForceMode2D.Impulse)
            {
                angularVelocity += t / Inertia * Mathf.Rad2Deg;
            }
            else
            {
                torque += t;
            }
        }

        public void MovePosition(Vector2 p) => movePosition = p;

        public void MoveRotation(float angle) => moveRotation = angle;

        // Moment of inertia from the first collider on the body's object (box or disc of this mass).
        float Inertia
        {
            get
            {
                Collider2D c = Physics2D.First<Collider2D>(gameObject);
                float i = 0f;
                if (c is CircleCollider2D circle)
                {
                    i = 0.5f * mass * circle.WorldRadius * circle.WorldRadius;
                }
                else if (c is BoxCollider2D box)
                {
                    Vector2 s = box.Half * 2f;
                    i = mass * (s.x * s.x + s.y * s.y) / 12f;
                }
                return i > 0f ? i : mass;
            }
        }

        internal void Integrate(float dt)
        {
            if (simulated && type != RigidbodyType2D.Static)
            {
                if (movePosition.HasValue)
                {
                    position = movePosition.Value;
                }
                if (moveRotation.HasValue)
                {
                    rotation = moveRotation.Value;
                }
                if (type == RigidbodyType2D.Dynamic)
                {
                    velocity = (velocity + (Physics2D.gravity * gravityScale + force / mass) * dt) * (1f / (1f + drag * dt));
                    angularVelocity = (angularVelocity + torque / Inertia * Mathf.Rad2Deg * dt) * (1f / (1f + angularDrag * dt));
                }
                Vector2 v = velocity;
                if (v.x != 0f || v.y != 0f)
                {
                    position += v * dt;
                }
                if (angularVelocity != 0f)
                {
                    rotation += angularVelocity * dt;
                }
            }
            force = Vector2.zero;
            torque = 0f;
            movePosition = null;
            moveRotation = null;
        }
    }

    // Only the bounciness acts: a dynamic body in contact with another collider keeps that part of its speed into it, turned round.
    public class PhysicsMaterial2D : Object
    {
        public float bounciness { get; set; }
        public float friction { get; set; } = 0.4f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }

        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();

        public Bounds bounds
        {
            get
            {
                Vector2 c = Center, h = Half;
                return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(h.x * 2f, h.y * 2f, 0f));
            }
        }

        internal Vector2 Center => transform.TransformPoint(offset);
        internal Vector2 Scale2 => new Vector2(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
        internal virtual Vector2 Half => Vector2.zero;
        internal virtual float WorldRadius => -1f;
        internal Physics2D.Shape Shape => new Physics2D.Shape(Center, Half, WorldRadius);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        /// <summary>
        /// The box stays aligned with the world axes: the transform's rotation moves its center but
        /// not its extent, whereas Unity turns the box with its object.
        /// </summary>
        internal override Vector2 Half
        {
            get
            {
                Vector2 s = Scale2;
                return new Vector2(size.x * s.x, size.y * s.y) * 0.5f;
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override float WorldRadius => radius * Math.Max(Scale2.x, Scale2.y);
        internal override Vector2 Half => new Vector2(WorldRadius, WorldRadius);
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public Rigidbody2D rigidbody { get; internal set; }
        public Rigidbody2D otherRigidbody { get; internal set; }
        public Vector2 relativeVelocity { get; internal set; }
        public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider.gameObject;
        public Transform transform => gameObject.transform;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public Vector2 normal { get; internal set; }
        public float distance { get; internal set; }
        public Rigidbody2D rigidbody => collider != null ? collider.attachedRigidbody : null;
        public Transform transform => rigidbody != null ? rigidbody.transform : collider != null ? collider.transform : null;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>
        /// A 3-D collider other than a box gets a zero-size bounds at its position here, whereas
        /// Unity gives the collider's real world extent.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }

        /// <summary>
        /// Rotation is ignored, as with the 2-D box, whereas Unity's bounds enclose the rotated
        /// box.
        /// </summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.TransformPoint(center), new Vector3(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y), size.z * Math.Abs(s.z)));
            }
        }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        const float ContactOffset = 0.01f;

        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

        static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();
        static Dictionary<(Collider, Collider), bool> contacts3D = new Dictionary<(Collider, Collider), bool>();
        static GameObject pressed;
        static GameObject hovered;
        static GameObject pointerPressed;
        static Vector3 pointerAt;

        // Box (r < 0) or circle (r >= 0), axis-aligned, in world units.
        internal readonly struct Shape
        {
            public readonly Vector2 c;
            public readonly Vector2 h;
            public readonly float r;

            public Shape(Vector2 c, Vector2 h, float r)
            {
                this.c = c;
                this.h = h;
                this.r = r;
            }
        }

        // Penetration depth of a into b (negative: the gap) and the normal pointing from b to a.
        static float Separation(Shape a, Shape b, out Vector2 n)
        {
            Vector2 d = a.c - b.c;
            if (a.r >= 0f && b.r >= 0f)
            {
                float dist = d.magnitude;
                n = dist > 0f ? d / dist : Vector2.up;
                return a.r + b.r - dist;
            }
            if (a.r >= 0f || b.r >= 0f)
            {
                Shape circle = a.r >= 0f ? a : b, box = a.r >= 0f ? b : a;
                float sign = a.r >= 0f ? 1f : -1f;
                Vector2 q = new Vector2(Mathf.Clamp(circle.c.x, box.c.x - box.h.x, box.c.x + box.h.x), Mathf.Clamp(circle.c.y, box.c.y - box.h.y, box.c.y + box.h.y));
                Vector2 e = circle.c - q;
                if (e.x != 0f || e.y != 0f)
                {
                    float dist = e.magnitude;
                    n = e / dist * sign;
                    return circle.r - dist;
                }
            }
            float ox = a.h.x + b.h.x - Math.Abs(d.x), oy = a.h.y + b.h.y - Math.Abs(d.y);
            n = ox < oy ? new Vector2(Mathf.Sign(d.x), 0f) : new Vector2(0f, Mathf.Sign(d.y));
            return Math.Min(ox, oy);
        }

        // The first component of a type on an object, without adding one.
        internal static T First<T>(GameObject go)
        {
            T[] all = go.GetComponents<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        static List<Collider2D> LiveColliders(int layerMask)
        {
            var list = new List<Collider2D>();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                Rigidbody2D rb = c.attachedRigidbody;
                if (c.enabled && c.gameObject.activeInHierarchy && (rb == null || rb.simulated) && (layerMask & (1 << c.gameObject.layer)) != 0)
                {
                    list.Add(c);
                }
            }
            return list;
        }

        static void Send(Component c, string message, object arg)
        {
            if (c != null)
            {
                c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            }
        }

        // To the collider's object and, if elsewhere, its body's object, as Unity does.
        static void Send2D(Collider2D c, string message, object arg)
        {
            if (c == null)
            {
                return;
            }
            Rigidbody2D rb = c.attachedRigidbody;
            Send(c, message, arg);
            if (rb != null && rb.gameObject != c.gameObject)
            {
                Send(rb, message, arg);
            }
        }

        static Collision2D Collision(Collider2D self, Collider2D other, Vector2 vSelf, Vector2 vOther)
        {
            return new Collision2D
            {
                collider = other,
                otherCollider = self,
                rigidbody = other != null ? other.attachedRigidbody : null,
                otherRigidbody = self != null ? self.attachedRigidbody : null,
                relativeVelocity = vOther - vSelf,
            };
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>())
            {
                rb.Integrate(dt);
            }
            List<Collider2D> cols = LiveColliders(-1);
            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            var messages = new List<Action>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ReferenceEquals(ra, rb))
                    {
                        continue;
                    }
                    bool trigger = a.isTrigger || b.isTrigger;
                    bool aDyn = ra != null && ra.Dynamic, bDyn = rb != null && rb.Dynamic;
                    bool aMoves = ra != null && ra.bodyType != RigidbodyType2D.Static, bMoves = rb != null && rb.bodyType != RigidbodyType2D.Static;
                    if (trigger ? !(aMoves || bMoves) : !(aDyn || bDyn))
                    {
                        continue;
                    }
                    float pen = Separation(a.Shape, b.Shape, out Vector2 n);
                    if (pen <= (trigger ? 0f : -ContactOffset))
                    {
                        continue;
                    }
                    var key = contacts.ContainsKey((b, a)) ? (b, a) : (a, b);
                    bool existed = contacts.ContainsKey(key);
                    now[key] = trigger;
                    if (trigger)
                    {
                        string m = existed ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                        messages.Add(() => { Send2D(a, m, b); Send2D(b, m, a); });
                        continue;
                    }
                    Vector2 va = ra != null ? ra.velocity : Vector2.zero, vb = rb != null ? rb.velocity : Vector2.zero;
                    // For a collision only entry and exit are reported; OnCollisionStay2D, which
                    // Unity sends every step while the contact lasts, is never sent.
                    if (!existed)
                    {
                        messages.Add(() =>
                        {
                            Send2D(a, "OnCollisionEnter2D", Collision(a, b, va, vb));
                            Send2D(b, "OnCollisionEnter2D", Collision(b, a, vb, va));
                        });
                    }
                    // Two dynamic bodies get the enter and exit messages but no response, so they
                    // pass through each other, whereas Unity's solver separates them.
                    if (aDyn != bDyn)
                    {
                        // In contact (within the contact offset), the dynamic one is pushed out of the other if they overlap, and stops moving into it.
                        Rigidbody2D body = aDyn ? ra : rb;
                        Vector2 away = aDyn ? n : -n;
                        body.position += away * Math.Max(pen, 0f);
                        float into = Vector2.Dot(body.velocity, away);
                        if (into < 0f)
                        {
                            // The two bouncinesses combine as their maximum (Box2D's rule).
                            float bounce = Math.Max(a.sharedMaterial != null ? a.sharedMaterial.bounciness : 0f, b.sharedMaterial != null ? b.sharedMaterial.bounciness : 0f);
                            body.velocity -= away * into * (1f + bounce);
                        }
                    }
                }
            }
            foreach (var pair in contacts)
            {
                if (!now.ContainsKey(pair.Key))
                {
                    var (a, b) = pair.Key;
                    string m = pair.Value ? "OnTriggerExit2D" : "OnCollisionExit2D";
                    messages.Add(() =>
                    {
                        Send2D(a, m, pair.Value ? b : (object)Collision(a, b, Vector2.zero, Vector2.zero));
                        Send2D(b, m, pair.Value ? a : (object)Collision(b, a, Vector2.zero, Vector2.zero));
                    });
                }
            }
            contacts = now;
            Step3D(messages);
            foreach (Action send in messages)
            {
                send();
            }
        }

        // 3-D trigger colliders: a pair where either is a trigger and the boxes overlap.
        static void Step3D(List<Action> messages)
        {
            var cols = new List<Collider>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c.enabled && c.gameObject.activeInHierarchy)
                {
                    cols.Add(c);
                }
            }
            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // Unity raises 3-D trigger messages only when at least one of the pair has a
                    // Rigidbody; here no body is needed.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.bounds.Intersects(b.bounds))
                    {
                        continue;
                    }
                    var key = contacts3D.ContainsKey((b, a)) ? (b, a) : (a, b);
                    string m = contacts3D.ContainsKey(key) ? "OnTriggerStay" : "OnTriggerEnter";
                    now[key] = true;
                    messages.Add(() => { Send(a, m, b); Send(b, m, a); });
                }
            }
            foreach (var pair in contacts3D)
            {
                if (!now.ContainsKey(pair.Key))
                {
                    var (a, b) = pair.Key;
                    messages.Add(() => { Send(a, "OnTriggerExit", b); Send(b, "OnTriggerExit", a); });
                }
            }
            contacts3D = now;
        }

        internal static void Clear()
        {
            contacts.Clear();
            contacts3D.Clear();
            pressed = null;
            pointerPressed = null;
            gravity = new Vector2(0f, -9.81f);   // a new start has the project's gravity again
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            Vector2 dir = direction.normalized;
            bool still = dir.x == 0f && dir.y == 0f;
            var best = new RaycastHit2D();
            float bestT = float.PositiveInfinity, bestZ = 0f;
            foreach (Collider2D c in LiveColliders(layerMask))
            {
                Shape s = c.Shape;
                float t;
                Vector2 n;
                if (Separation(new Shape(origin, Vector2.zero, 0f), s, out _) >= 0f)
                {
                    t = 0f;
                    n = -dir;
                }
                else if (still || !Enter(origin, dir, s, out t, out n) || t > distance)
                {
                    continue;
                }
                float z = c.transform.position.z;
                if (t < bestT || (t == bestT && z < bestZ))
                {
                    bestT = t;
                    bestZ = z;
                    best = new RaycastHit2D { collider = c, point = origin + dir * t, normal = n, distance = t };
                }
            }
            return best;
        }

        // Where a ray from outside enters a shape.
        static bool Enter(Vector2 o, Vector2 d, Shape s, out float t, out Vector2 n)
        {
            n = Vector2.zero;
            if (s.r >= 0f)
            {
                Vector2 oc = o - s.c;
                float b = Vector2.Dot(oc, d), disc = b * b - (oc.sqrMagnitude - s.r * s.r);
                t = -b - (float)Math.Sqrt(Math.Max(disc, 0f));
                if (disc < 0f || t < 0f)
                {
                    return false;
                }
                n = (o + d * t - s.c).normalized;
                return true;
            }
            float tMin = 0f, tMax = float.PositiveInfinity;
            for (int axis = 0; axis < 2; axis++)
            {
                float oa = axis == 0 ? o.x : o.y, da = axis == 0 ? d.x : d.y;
                float lo = (axis == 0 ? s.c.x - s.h.x : s.c.y - s.h.y), hi = (axis == 0 ? s.c.x + s.h.x : s.c.y + s.h.y);
                if (da == 0f)
                {
                    if (oa < lo || oa > hi)
                    {
                        t = 0f;
                        return false;
                    }
                    continue;
                }
                float t1 = (lo - oa) / da, t2 = (hi - oa) / da;
                if (t1 > t2)
                {
                    (t1, t2) = (t2, t1);
                }
                if (t1 > tMin)
                {
                    tMin = t1;
                    n = axis == 0 ? new Vector2(-Math.Sign(da), 0f) : new Vector2(0f, -Math.Sign(da));
                }
                tMax = Math.Min(tMax, t2);
            }
            t = tMin;
            return tMin <= tMax;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            var found = new List<Collider2D>();
            var circle = new Shape(point, new Vector2(radius, radius), radius);
            foreach (Collider2D c in LiveColliders(layerMask))
            {
                if (Separation(c.Shape, circle, out _) >= 0f)
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }

        // OnMouseEnter / OnMouseDown / OnMouseDrag / OnMouseUp(AsButton) for the collider under the mouse: 2-D first (highest
        // sorting order, then nearest the camera), else 3-D (nearest the camera).
        internal static void DispatchMouseEvents()
        {
            Camera cam = Camera.main;
            if (cam == null)
            {
                return;
            }
            Vector2 p = cam.ScreenToWorldPoint(Input.mousePosition);
            GameObject hit = null;
            int bestOrder = int.MinValue;
            float bestZ = float.PositiveInfinity;
            var point = new Shape(p, Vector2.zero, 0f);
            foreach (Collider2D c in LiveColliders(DefaultRaycastLayers))
            {
                if (Separation(point, c.Shape, out _) < 0f)
                {
                    continue;
                }
                Renderer r = First<Renderer>(c.gameObject);
                int order = r != null ? r.sortingOrder : 0;
                float z = c.transform.position.z;
                if (order > bestOrder || (order == bestOrder && z < bestZ))
                {
                    hit = c.gameObject;
                    bestOrder = order;
                    bestZ = z;
                }
            }
            if (hit == null)
            {
                foreach (Collider c in Object.FindObjectsOfType<Collider>())
                {
                    Bounds b = c.bounds;
                    if (c.enabled && c.gameObject.layer != 2 && p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y && b.min.z < bestZ)
                    {
                        hit = c.gameObject;
                        bestZ = b.min.z;
                    }
                }
            }
            // OnMouseEnter when the mouse comes over another collider (held button or not).
            if (hit != hovered)
            {
                // Unity also sends OnMouseOver every frame over a collider and OnMouseExit on
                // leaving it; neither is sent here.
                hovered = hit;
                if (hit != null)
                {
                    hit.SendMessage("OnMouseEnter", null, SendMessageOptions.DontRequireReceiver);
                }
            }
            if (Input.GetMouseButtonDown(0))
            {
                pressed = hit;
                if (hit != null)
                {
                    hit.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (Input.GetMouseButton(0) && pressed != null)
            {
                pressed.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
            }
            if (Input.GetMouseButtonUp(0) && pressed != null)
            {
                GameObject target = pressed;
                pressed = null;
                target.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
                if (hit == target)
                {
                    target.SendMessage("OnMouseUpAsButton", null, SendMessageOptions.DontRequireReceiver);
                }
            }
            // With a Physics2DRaycaster on the camera, the event system's pointer events go to the collider's object too:
            // down on the press, drag while held and moved, up on the release.
            if (First<EventSystems.Physics2DRaycaster>(cam.gameObject) != null)
            {
                // Only down, drag and up events are sent, and only to the hit object's own
                // handlers. Unity's event system also sends enter, exit, click and begin/end drag
                // events, passes a press up to a parent that handles it, and starts a drag only
                // past a threshold.
                var data = new EventSystems.PointerEventData(EventSystems.EventSystem.current) { position = Input.mousePosition };
                if (Input.GetMouseButtonDown(0) && hit != null)
                {
                    pointerPressed = hit;
                    pointerAt = Input.mousePosition;
                    foreach (EventSystems.IPointerDownHandler h in hit.GetComponents<EventSystems.IPointerDownHandler>()) h.OnPointerDown(data);
                }
                else if (Input.GetMouseButton(0) && pointerPressed != null && Input.mousePosition != pointerAt)
                {
                    pointerAt = Input.mousePosition;
                    foreach (EventSystems.IDragHandler h in pointerPressed.GetComponents<EventSystems.IDragHandler>()) h.OnDrag(data);
                }
                if (Input.GetMouseButtonUp(0) && pointerPressed != null)
                {
                    GameObject target = pointerPressed;
                    pointerPressed = null;
                    foreach (EventSystems.IPointerUpHandler h in target.GetComponents<EventSystems.IPointerUpHandler>()) h.OnPointerUp(data);
                }
            }
        }
    }
}
