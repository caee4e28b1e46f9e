using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Config is static and still holds the last round, so loot and the countdown are reset
        // here.
        Config.Player1_SmallTreasure = 0;
        Config.Player1_MediumTreasure = 0;
        Config.Player1_BigTreasure = 0;
        Config.Player2_SmallTreasure = 0;
        Config.Player2_MediumTreasure = 0;
        Config.Player2_BigTreasure = 0;
        Config.Timer = 120.0f;
    }

    // Update is called once per frame
    void Update () {
		// A fully pressed A on either controller mapping starts the game.
		if(Input.GetAxis("A") == 1.0f)
        {
            StartCoroutine(StartGame());
        }else if (Input.GetAxis("AW") == 1.0f)
        {
            StartCoroutine(StartGame());
        }
	}
    IEnumerator StartGame()
    {
        // Stops reading the button, so holding it starts one fade and one load.
        enabled = false;
        float fadeTime = GameObject.Find("Main Camera").GetComponent<Fading>().BeginFade(1);
        // Waits 20 percent longer than the fade before loading. For example, a 1.0 s fade gives
        // 1.2 s.
        yield return new WaitForSeconds(fadeTime * 1.2f);
        SceneManager.LoadScene("Tutorial");
    }
}
