// Stand-in for the Unity engine, not Unity: the physics, particle and sprite components the game
// looks up, holding only the state it reads and writes. Nothing is simulated or drawn.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force
    }

    public class Rigidbody : Component
    {
        internal Vector3 torque;

        public Vector3 position { get => transform.position; set => transform.position = value; }

        public void MovePosition(Vector3 position) => this.position = position;

        public void AddTorque(Vector3 torque, ForceMode mode) => this.torque += torque;
    }

    public class Collider : Component
    {
        public bool isTrigger;

        internal virtual float Reach => 0;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        // The radius grows with the scale of the object and of every parent above it.
        internal override float Reach
        {
            get
            {
                float reach = radius;
                for (Transform t = transform; t != null; t = t.parent) reach *= t.localScale.x;
                return reach;
            }
        }
    }

    public class EdgeCollider2D : Component
    {
        public Vector2[] points;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        internal bool playing = true;

        public void Stop() => playing = false;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }
}
