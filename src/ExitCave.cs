/*
 * Brings hidden crabs back out of caves. Each frame it reads both players' vertical axes for the
 * running desktop platform. When a crab is inactive and its axis is pushed fully forward, it
 * reactivates the crab, moves it forward, clears its Hidden flag and frees its cave.
 */
using UnityEngine;

public class ExitCave : MonoBehaviour {


    public GameObject crab1;
    public GameObject crab2;
    // Update is called once per frame
    void Update () {

        float player1Direction = 0;
        float player2Direction = 0;

        // Only Windows and macOS are handled; on any other platform both directions stay 0, so no
        // crab can leave a cave.
        if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            player1Direction = Input.GetAxis("VerticalW");
            player2Direction = Input.GetAxis("VerticalWP2");

        }else if(Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            player1Direction = Input.GetAxis("Vertical");
            player2Direction = Input.GetAxis("VerticalP2");
        }
        


        // The exact comparison with 1 needs the axis pushed all the way; partial input does
        // nothing.
        if (player1Direction == 1 && !crab1.gameObject.activeSelf)
        {
            crab1.SetActive(true);
            crab1.transform.Translate(Vector3.forward * 3);
            Config.Player1_Hidden = false;
            CleanCave(crab1);
        }
        if (player2Direction == 1 && !crab2.gameObject.activeSelf)
        {
            crab2.SetActive(true);
            crab2.transform.Translate(Vector3.forward * 3);
            Config.Player2_Hidden = false;
            CleanCave(crab2);
        }
    }

    /// <summary>
    /// Frees every Caves-tagged object whose taken value equals this player's index; each of those
    /// objects must carry a Cave component.
    /// </summary>
    private void CleanCave(GameObject player){
        GameObject[] caveList = GameObject.FindGameObjectsWithTag(Tags.CAVES);
        foreach (GameObject cave in caveList)
        {
            if(cave.GetComponent<Cave>().GetTaken() == player.GetComponent<PlayerIndex>().playerIndex){
                cave.GetComponent<Cave>().UpdateTaken(0);
            }
        }
    }
}
