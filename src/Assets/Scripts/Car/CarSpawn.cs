using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawn randomized cars.
/// </summary>
public class CarSpawn : MonoBehaviour
{
    [SerializeField]
    private int _spawnNumber = -1; // -1: keep spawning unless turned off; otherwise: number of spawn calls. For example, "_spawnNumber = 2" is equal to two calls for spawn.

    [SerializeField]
    private bool _spawnOnStart = false; // If 'true', spawn cars as soon as the script initializeds. If 'false', do not spawn on start.

    [SerializeField]
    private bool _spawnOnPlayer = false; // If 'true', spawn cars when the player is located on the boundary.

    /// <summary>
    /// All spawn points of this transform.
    /// </summary>
    [SerializeField]
    private Transform[] spawnPointList;

    /// <summary>
    /// Car prefab list (scriptable object).
    /// </summary>
    [SerializeField]
    private CarPrefabList carList;

    /// <summary>
    /// Delay until spawning the cars.
    /// </summary>
    [SerializeField]
    private int initialDelay;

    /// <summary>
    /// Delay for destroying the car spawn object.
    /// </summary>
    [SerializeField]
    private int stopDelay;

    /// <summary>
    /// Car spawn (minimum delay).
    /// </summary>
    [SerializeField]
    private int minSpawnDelay;

    /// <summary>
    /// Car spawn (maximum delay).
    /// </summary>
    [SerializeField]
    private int maxSpawnDelay;

    /// <summary>
    /// Routine for stop car spawning.
    /// </summary>
    private IEnumerator spawnCoroutine;

    private void Start()
    {
        if( _spawnOnStart )
            StartSpawn( false );
    }

    private void OnTriggerEnter( Collider other )
    {
        // Check if the car prefab is attempting to cross the boundary.
        if( other.CompareTag( "Player" ) && _spawnOnPlayer )
            StartSpawn( true );
    }

    private IEnumerator _StopSpawn()
    {
        yield return new WaitForSeconds( stopDelay );
        // This stops whichever spawn routine is current when the delay ends, including one
        // restarted by StartSpawn during the wait.
        StopCoroutine( spawnCoroutine );
        spawnCoroutine = null;
    }

    /// <summary>
    /// Spawn cars at random spawn points repeatedly.
    /// </summary>
    private IEnumerator Spawn( bool immediateStart )
    {
        int _spawnCount;

        // Wait a certain amount of time.
        if( !immediateStart )
            yield return new WaitForSeconds( initialDelay );

        // Start. "_spawnNumber == -1" means "infinite spawning unless the script is turned off."
	    for( _spawnCount = 0; _spawnNumber == -1 || _spawnCount < _spawnNumber; ++_spawnCount )
        {
            // Perform vehicle spawning.
            _Spawn();

            // Wait a certain amount of time.
            int delay = Random.Range( minSpawnDelay, maxSpawnDelay + 1 );
            yield return new WaitForSeconds( delay );
        }
    }

    public void StartSpawn( bool immediateStart )
    {
        // Restarting replaces the running loop, so there is never more than one spawn routine from
        // this component.
        if( spawnCoroutine != null )
            StopCoroutine( spawnCoroutine );
        spawnCoroutine = Spawn( immediateStart );
        StartCoroutine( spawnCoroutine );
    }

    public void StopSpawn()
    {
        StartCoroutine( _StopSpawn() );
    }

    private void _Spawn()
    {
        // Random selection from the linear list of car prefab.
        int _carIndex = Random.Range( 0, carList.list.Length );

        // Random selection from the linear list of spawn positions.
        int _posIndex = Random.Range( 0, spawnPointList.Length );

        // Instantiate prefabs with a selected configuration.
        Transform _pos = spawnPointList[_posIndex];
        // The car is parented to the spawn point, so it moves with it and is destroyed with it.
        Instantiate( carList.list[_carIndex], _pos.position, _pos.rotation, _pos );
    }
}
