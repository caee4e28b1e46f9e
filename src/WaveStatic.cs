using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Code controlling a static wave from the nature map
public class WaveStatic : MonoBehaviour {
    /// <summary>
    /// Captured in Start as the resting position; every return trip ends here, so a wave
    /// interrupted mid-move still returns to this point.
    /// </summary>
    private Vector3 pointA;
    private Vector3 pointB;
    public GameObject gemSpawnController;
    [SerializeField] private float WaveTimer = 2f;
    // Use this for initialization
    void Start() {
        pointA = transform.position;
        // Fixed world-space target, independent of where the wave starts.
        pointB = new Vector3(0, 1.3f, 21.2f);

        // Makes the wave move first at the timed intervals
        InvokeRepeating("MoveWave", Config.TimeBetweenWaves, Config.TimeBetweenWaves);
    }

    // Update is called once per frame
    void Update() { }

    // This function starts the move object function
    public void MoveWave()
    {
        // A new forward trip starts every interval even if the previous one has not finished, so
        // the interval should exceed about twice WaveTimer plus 0.5 seconds.
        StartCoroutine(MoveObject(transform, pointA, pointB, WaveTimer, 1));
    }

    // Function for moving the object using linear interpolation.
    // moveBack identifies the trip that needs to move back automatically
    private IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time, int moveBack)
    { 
        // Runs until i reaches 1
        // Used in order to interpolate the position of the object between point A and B
        float i = 0;
        // WaveTimer must be above zero; at 2 seconds, rate is 0.5, so i reaches 1 after 2 seconds.
        float rate = 1 / time;
        while (i < 1)
        {
            // i can pass 1 on the last frame; Lerp clamps it, so the position lands exactly on
            // endPos.
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }

        // If we want to move back we start another coroutine
        // moveBack can be 1 so the object is not calling it self every run, only when needed
        if (moveBack == 1)
        {
            //Timer for it to stay in the forward position
            yield return new WaitForSeconds(0.5f);

            // Starting another coroutine with the ending point as starting point
            StartCoroutine(MoveObject(transform, pointB, pointA, WaveTimer, 0));
            // Yielding at the end of the coroutine for the timer specified to finish the corutine
            yield return new WaitForSeconds(WaveTimer);
        }
    }
}
