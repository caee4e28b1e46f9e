using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the Main Camera and fades a full-screen overlay toward black (1) or clear (-1).
/// </summary>
public class Fading : MonoBehaviour {

    public RawImage overlay;
    public float fadeTime = 1.0f;
    private int fadeDir = -1;

    void Update () {
        // The overlay's alpha is the fade, moved by one frame's share of fadeTime.
        Color color = overlay.color;
        color.a = Mathf.Clamp01(color.a + fadeDir * Time.deltaTime / fadeTime);
        overlay.color = color;
    }

    /// <summary>
    /// Starts a fade in the given direction and returns its length in seconds.
    /// </summary>
    public float BeginFade(int direction) {
        fadeDir = direction;
        return fadeTime;
    }
}
