// Stand-in for the engine's (Unity's) navigation: an agent walks straight toward its destination
// at its speed, with no path finding, and the nav mesh build sources are plain data.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool has_path;

        public float speed { get; set; } = 3.5f;
        // The agent stops this far short of its destination.
        public float stoppingDistance { get; set; }
        public Vector3 velocity { get; set; }

        public Vector3 destination { get => has_path ? target : transform.position; set => SetDestination(value); }

        // The distance left; 0 once arrived, after Warp, or with no destination.
        public float remainingDistance => has_path ? Vector3.Distance(transform.position, target) : 0;

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            has_path = true;
            return true;
        }

        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            has_path = false;
            velocity = Vector3.zero;
            return true;
        }

        internal void Step(float dt)
        {
            if (!enabled || !gameObject.activeInHierarchy) return;
            Vector3 from = transform.position;
            float step = System.Math.Min(speed * dt, System.Math.Max(0, Vector3.Distance(from, target) - stoppingDistance));
            Vector3 to = has_path ? Vector3.MoveTowards(from, target, step) : from;
            velocity = (to - from) / dt;
            // Compared exactly: the engine-like != would skip a last step under 1e-5.
            if (!to.Equals(from)) transform.position = to;
        }
    }

    public enum NavMeshBuildSourceShape { Mesh, Terrain }

    public struct NavMeshBuildSource
    {
        public NavMeshBuildSourceShape shape { get; set; }
        public Object sourceObject { get; set; }
        public Matrix4x4 transform { get; set; }
        public int area { get; set; }
    }
}

namespace UnityEngine
{
    public class Terrain : Behaviour
    {
        public TerrainData terrainData { get; set; }
    }

    public class TerrainData : Object { }
}
