/*
 * Spawns one random pickup at this spawner's position and parents it to the spawner;
 * SpawnController decides which spawners call spawn.
 */
using UnityEngine;

public class GemSpawner : MonoBehaviour {

    public GameObject coinInstance;
    public GameObject emeraldInstance;
    public GameObject diamondInstance;
    GameObject pickUp;
    /// <summary>
    /// Weight table: Random.Range excludes its upper bound, so index 0 (coin) comes up 5 times in
    /// 10, 1 (emerald) 3 in 10 and 2 (diamond) 2 in 10.
    /// </summary>
    int[] coinType = new int[] {0, 0, 0, 0, 0, 1, 1, 1, 2, 2};


    void Start () {
    }

    public void spawn()
    {
        int index = coinType[Random.Range(0, coinType.Length)];
        if (index == 0)
        {
            pickUp = Instantiate(coinInstance);

        }
        else if(index == 1)
        {
            pickUp = Instantiate(emeraldInstance);
        }
        else if(index == 2)
        {
            pickUp = Instantiate(diamondInstance);
        }
        pickUp.transform.position = transform.position;
        pickUp.transform.parent = gameObject.transform;
        
    }
    // Update is called once per frame
    void Update () {
    }
}
