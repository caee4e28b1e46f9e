using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tutorial : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Same reset as Intro, so a round started from this scene also begins with empty loot and
        // full time.
        Config.Player1_SmallTreasure = 0;
        Config.Player1_MediumTreasure = 0;
        Config.Player1_BigTreasure = 0;
        Config.Player2_SmallTreasure = 0;
        Config.Player2_MediumTreasure = 0;
        Config.Player2_BigTreasure = 0;
        Config.Timer = 120.0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("A") == 1.0f)
        {
            StartCoroutine(StartGame());
        }
        else if (Input.GetAxis("AW") == 1.0f)
        {
            StartCoroutine(StartGame());
        }
    }
    IEnumerator StartGame()
    {
        // Stops reading the button, then fades to black, waits 1.2 times the fade length and loads Main.
        enabled = false;
        float fadeTime = GameObject.Find("Main Camera").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime * 1.2f);
        SceneManager.LoadScene("Main");
    }
}
