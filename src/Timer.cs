/*
 * Runs the match countdown and the wave warnings. Update lowers the shared Config.Timer, shows it
 * as mm:ss and loads the End scene once it drops below zero. Repeating invokes play a blinking
 * warning and a splash sound before each wave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{

    Text TimerText;
    public Animator warningRawImage;
    public AnimationClip warning;
    AudioClip Wave_Splash;
    AudioClip Wave_Warning;
    AudioSource[] audioSources;
    float timertest;
    bool resetstatus;

    // Use this for initialization
    void Start()
    {
        audioSources = GetComponents<AudioSource>();
        TimerText = GetComponent<Text>();
        Wave_Splash = Resources.Load("Sounds/Wave-Splash") as AudioClip;
        Wave_Warning = Resources.Load("Sounds/warning_seagull") as AudioClip;
        // With the default 15-second period, the warning fires at 12 s and the splash at 13 s,
        // then both repeat every 15 s, just ahead of WaveMovement's waves at 15 s.
        InvokeRepeating("PlayBlinkingWarning", Config.TimeBetweenWaves - 3, Config.TimeBetweenWaves);
        InvokeRepeating("PlayWaveSound", Config.TimeBetweenWaves - 2, Config.TimeBetweenWaves);
    }

    // Update is called once per frame
    void Update()
    {
        // With under 10 seconds left, the repeating warning and splash are cancelled.
        if (Config.Timer < 10 && !resetstatus)
        {
            CancelInvoke("PlayBlinkingWarning");
            CancelInvoke("PlayWaveSound");
            resetstatus = false;
        }
        
            timertest += Time.deltaTime;
            Config.Timer -= Time.deltaTime;
            // Example: 75.4 s gives Floor(1.26) = 1 and Floor(15.4) = 15, shown as "01:15".
            string minutes = Mathf.Floor(Config.Timer / 60).ToString("00");
            string seconds = Mathf.Floor(Config.Timer % 60).ToString("00");

            TimerText.text = minutes + ":" + seconds;

            // End when timer reaches 0
            if (Config.Timer < 0)
            {
                SceneManager.LoadScene("End");
            }
        
    }

    public void PlayWaveSound()
    {
        // Index 0 plays the splash and index 1 the warning, so this object needs at least two
        // AudioSources.
        audioSources[0].clip = Wave_Splash;
        audioSources[0].Play();
    }

    public void PlayBlinkingWarning()
    {
        warningRawImage.SetBool("warning", true);
        StartCoroutine(WarningLoopTimes(3));
        audioSources[1].clip = Wave_Warning;
        audioSources[1].Play();
    }

    IEnumerator WarningLoopTimes(int times)
    {
        yield return new WaitForSeconds(warning.length * times);
        warningRawImage.SetBool("warning", false);
        warningRawImage.Play("New State");

    }


}
