using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartGame : MonoBehaviour {

    private float timer;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // After 10 seconds this scene loads Intro, which resets the round.
        timer += Time.deltaTime;
        if(timer > 10)
        {
            SceneManager.LoadScene("Intro");
        }
		
	}
}
