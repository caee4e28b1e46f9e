/*
 * At start, and again each time WaveMovement calls it after a wave, picks numberOfGems different
 * spawners at random and makes each spawn one gem.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnController : MonoBehaviour {

    public GameObject[] gemSpawners;
    public int numberOfGems;
    void Start()
    {
        pickRandomSpawnersAndSpawnGems();
    }

    public void pickRandomSpawnersAndSpawnGems()
    {
        List<int> indices = new List<int>();
        // Draws until it has that many distinct indices, so numberOfGems must not exceed
        // gemSpawners.Length or the loop never ends.
        while(indices.Count < numberOfGems)
        {
            int rng = Random.Range(0, gemSpawners.Length);
            if(indices.Count == 0 || !indices.Contains(rng))
            {
                indices.Add(rng);
            }
        }

        for (int i = 0; i < indices.Count; i++)
        {
            int index = indices[i];
            gemSpawners[index].gameObject.GetComponent<GemSpawner>().spawn();
        }
        
        
    }

    // Update is called once per frame
    void Update()
    {

    }

}
