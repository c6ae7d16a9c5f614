/*
 * Walks a pedestrian around its waypoint list in a loop with a NavMeshAgent, wrapping back to the
 * first waypoint after the last. A trigger tagged TrafficLight is remembered while the pedestrian
 * is inside it, and can hold the pedestrian still until that light is green. Each unpaused frame
 * first picks the animation from the agent speed, then updates speed and destination.
 */
using UnityEngine;
using UnityEngine.AI;

public class PedestrianController : MonoBehaviour
{
    public Transform[] wayPoints;
    
    public float walkingSpeed = 2f;

    protected Animation anim;
    protected NavMeshAgent nav;
    protected GameController gameController;
    protected PedestrianTrafficLightController trafficLight;
    
    /// <summary>
    /// To which waypoint this pedestrian has to rotate.
    /// </summary>
    protected int wayPointIdx = -1;

    void Start()
    {
        anim = GetComponent<Animation>();
        nav = GetComponent<NavMeshAgent>();
        gameController = GameObject.FindGameObjectWithTag( "GameController" ).GetComponent<GameController>();
    }

    void OnTriggerEnter( Collider other )
    {
        if( other.CompareTag( "TrafficLight" ) )
            trafficLight = other.GetComponent<PedestrianTrafficLightController>();
    }

    void OnTriggerExit( Collider other )
    {
        if( other.CompareTag( "TrafficLight" ) )
            trafficLight = null;
    }

    /// <summary>
    /// Walking is blocked only when a light is known, its waypoint is the current target, and its
    /// color is not green.
    /// </summary>
    protected bool CheckTrafficLight()
    {
        if(trafficLight == null)
            return true; 
        else if(trafficLight.wayPoint != wayPoints[wayPointIdx])
            return true;
        else if(trafficLight.GetCurrentColor() == TLColor.GREEN )
                return true;
        else
            return false;
    }

    void SetupAnimation()
    {
        if( nav.speed < 0.1f )
            anim.CrossFade( "idle" );
        else
            anim.CrossFade( "walk" );
    }

    void Walk()
    {
        if( CheckTrafficLight() )
        {
            // Restores full speed after a stop at a light; SetupAnimation reads this value on the
            // next frame.
            nav.speed = walkingSpeed;

            // Have to rotate toward the next waypoint.
            if( nav.remainingDistance < nav.stoppingDistance )
            {
                // If the last waypoint is reached, go back to the first waypoint on the list.
                if( wayPointIdx == wayPoints.Length - 1 ) 
                    wayPointIdx = 0;
                else
                   wayPointIdx += 1;
            }

            nav.destination = wayPoints[wayPointIdx].position;
        }
        else
        {
            // Zero speed makes SetupAnimation pick the idle clip, since it switches to walk only
            // at 0.1 or more.
            nav.speed = 0f;
        }
    }

    void Update()
    {
         if( !gameController.IsGamePaused() )
        {
            SetupAnimation();
            // Runs after SetupAnimation, so a speed change shows in the animation one frame later.
            Walk();
        }
    }
}
