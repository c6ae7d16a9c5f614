// Stand-in for the Unity engine: a NavMeshAgent that walks straight toward its destination.
namespace UnityEngine.AI
{
  public class NavMeshAgent : Behaviour
  {
    public float speed = 3.5f;
    public float stoppingDistance;
    private Vector3 _destination;
    private bool hasPath;

    public Vector3 destination
    {
      get { return _destination; }
      set
      {
        _destination = value;
        hasPath = true;
      }
    }

    public float remainingDistance
    {
      get { return hasPath ? Vector3.Distance(Flat(transform.position), Flat(_destination)) : 0f; }
    }

    private static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0f, v.z); }

    /// <summary>
    /// Moves straight at constant speed ignoring stoppingDistance and the navmesh, unlike Unity's
    /// path-following agent.
    /// </summary>
    internal override void EngineUpdate()
    {
      float left = remainingDistance;
      if (left <= 0f || speed <= 0f)
        return;
      Vector3 dir = (Flat(_destination) - Flat(transform.position)).normalized;
      transform.position += dir * Mathf.Min(left, speed * Time.deltaTime);
    }
  }
}
