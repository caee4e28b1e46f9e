/*
 * Every TimeBetweenWaves seconds, slides the wave from its start position to a fixed point over
 * WaveTimer seconds, pauses, slides it back, then respawns gems through SpawnController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaveMovement : MonoBehaviour {
    [SerializeField]
    private float WaveTimer = 2.0f;
    private Vector3 pointA;
    private Vector3 pointB;
    public GameObject gemSpawnController;

    void Start() {
        pointA = transform.position;
        pointB = new Vector3(0, 1.3f, 21.2f);
        InvokeRepeating("MoveWave", Config.TimeBetweenWaves, Config.TimeBetweenWaves);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MoveWave()
    {
        StartCoroutine(MoveObject(transform, pointA, pointB, WaveTimer, 1));
        
    }

    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time, int moveBack)
    {
        var i = 0.0f;
        // Progress i grows by deltaTime/time each frame; Lerp clamps i at 1, so any overshoot on
        // the last frame lands exactly on endPos.
        var rate = 1.0f / time;
        while (i < 1.0f)
        {
            
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
        if (moveBack == 1)
        {
            yield return new WaitForSeconds(0.5f);

            // The return runs as its own coroutine; waiting WaveTimer here lines the gem spawn up
            // with its end. With the defaults, one cycle takes 2 + 0.5 + 2 = 4.5 s.
            StartCoroutine(MoveObject(transform, pointB, pointA, WaveTimer, 0));
            yield return new WaitForSeconds(WaveTimer);
            gemSpawnController.GetComponent<SpawnController>().pickRandomSpawnersAndSpawnGems();
        }
    }
}
