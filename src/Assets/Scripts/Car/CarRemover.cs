/*
 * Removes a spawned car some time after it drops out of the player's sight. A coroutine checks
 * once per second; while Utils.IsPlayerVisible is true for the car's position, the unseen counter
 * resets. A car never seen stays forever.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// When the car becomes not available, destroy the game object for maximum performance.
/// </summary>
public class CarRemover : MonoBehaviour
{
    private const float MAX_INVISIBILITY_PERIOD = 10f; // 10 seconds.
    private const float PLAYER_VISIBILITY_CHECK_PERIOD = 1f; // 1 second.
    private const float PLAYER_VISIBILITY_DISTANCE = 120f;

    [SerializeField]
    private bool haveSeenPlayer;

    [SerializeField]
    private float invisibilityPeriod;

    [SerializeField]
    private float dist;

    private void Start()
    {
        dist = 0f;
        haveSeenPlayer = false;
        invisibilityPeriod = 0f;
        StartCoroutine( _HideCar() );
    }

    protected IEnumerator _HideCar()
    {
        while(true)
        {
            if( Utils.IsPlayerVisible( transform.position ) )
            {
                haveSeenPlayer = true;
                invisibilityPeriod = 0f;
            }
            else if( haveSeenPlayer )
            {
                // Counts unseen checks, one per second, so it approximates seconds out of sight.
                invisibilityPeriod++;
                // With a limit of 10, removal is first considered on the 11th unseen check in a
                // row, about 11 seconds after the last sighting.
                if( invisibilityPeriod > MAX_INVISIBILITY_PERIOD )
                {
                    dist = Vector3.Distance( transform.position, PlayerCar.GetPlayerController().transform.position );
                    // If the player is still within 120 units the car survives, and the test
                    // repeats every second since the counter keeps growing.
                    if( dist > PLAYER_VISIBILITY_DISTANCE )
                    {
                        Destroy( gameObject );
                        break;
                    }
                }
            }

            yield return new WaitForSeconds( PLAYER_VISIBILITY_CHECK_PERIOD );
        }
    }
}
