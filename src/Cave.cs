/*
 * Marks a cave as taken by the first crab that enters its trigger, then hides that crab and sets
 * its Hidden flag in Config. ExitCave later brings the crab back and frees the cave with
 * UpdateTaken(0).
 */
using UnityEngine;

public class Cave : MonoBehaviour
{
	[SerializeField]
    private int taken;

    void Start () {
    	taken = 0;
    }

    void OnTriggerEnter(Collider col){
        // A taken value of 0 means the cave is free, so a second crab entering an occupied cave is
        // ignored.
        if(taken == 0 && col != null && col.tag == Tags.CRAB ) {
            UpdateTaken( col.GetComponent<PlayerIndex>().playerIndex);
            col.gameObject.SetActive(false);
           if( col.GetComponent<PlayerIndex>().playerIndex == 1){
               Config.Player1_Hidden = true;
           }           
           if( col.GetComponent<PlayerIndex>().playerIndex == 2){
               Config.Player2_Hidden = true;
           }
        }
        
    }

    public void UpdateTaken(int index){
        if(index != 0){
            taken = index;
        }else{
            taken = 0;
        }
        Debug.Log("Taken by" + taken);
    }

	public  int GetTaken()
	{
		return taken;
	}
}
