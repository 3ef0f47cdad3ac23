// Stand-in for the Unity engine: 2D colliders. They keep their shape and flags; there is no physics simulation.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public virtual Bounds bounds => new Bounds(transform.TransformPoint(offset), Vector3.zero);
        public bool OverlapPoint(Vector2 point) => enabled && bounds.Contains(new Vector3(point.x, point.y, bounds.center.z));
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        public override Bounds bounds
        {
            get
            {
                var c = transform.TransformPoint(offset);
                var s = Vector3.Scale(new Vector3(size.x, size.y, 0f), transform.lossyScale);
                return new Bounds(c, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), 0f));
            }
        }
    }
}
