/*
 * Plays the blinking warning animation for three lengths of the warning clip, then resets the
 * animator to "New State". It starts when Space is held or when PlayBlinkingWarning is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WarningGameController : MonoBehaviour {


    public Animator warningRawImage;
    public AnimationClip warning;

    // Update is called once per frame
    void Update () {
        // The bool check stops a held Space from starting a new coroutine every frame while one is
        // already running.
        if (Input.GetKey(KeyCode.Space) && !warningRawImage.GetBool("warning"))
        {
            warningRawImage.SetBool("warning", true);
            StartCoroutine(WarningLoopTimes(3));
        }
    }

    public void PlayBlinkingWarning()
    {
        warningRawImage.SetBool("warning", true);
        StartCoroutine(WarningLoopTimes(3));
    }

    IEnumerator WarningLoopTimes(int times)
    {
        yield return new WaitForSeconds(warning.length * times);
        warningRawImage.SetBool("warning", false);
        warningRawImage.Play("New State");
        
    }


}
