/*
 * Drives player 1's crab. FixedUpdate moves and turns it from player 1's axes, and OnTriggerEnter
 * either collects treasure or loses half of it to a wave. Each pickup destroys the treasure,
 * spawns a short effect, plays a sound and raises the shared count in Config, which ScoreDisplay
 * and ScoreCalculate read.
 */
using UnityEngine;

public class Player1Control : MonoBehaviour {
    public float moveSpeed;
    public float rotateSpeed;
    public GameObject coinExplosion;
    public GameObject emeraldExplosion;
    public GameObject diamondExplosion;
    AudioClip SmallTreasure_Clip;
    AudioClip MediumTreasure_Clip;
    AudioClip BigTreasure_Clip;
    AudioSource audio;
    public float[] multipleArray = { 0.2f, 0.25f, 0.3f };
    void Start () {
        Debug.Log(Application.platform);
        // Resources.Load returns null for a missing path, and the as cast also leaves null, so a
        // missing clip plays nothing.
        SmallTreasure_Clip = Resources.Load("Sounds/SmallTreasure") as AudioClip;
        MediumTreasure_Clip =  Resources.Load("Sounds/MediumTreasure") as AudioClip;
        BigTreasure_Clip = Resources.Load("Sounds/BigTreasure") as AudioClip;
        audio = GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        float moveHorizontal = 0;
        float moveVertical = 0;

        // Only Windows and macOS are handled; on any other platform both inputs stay 0 and the
        // crab does not move.
        if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            moveHorizontal = Input.GetAxis("HorizontalW");
            moveVertical = Input.GetAxis("VerticalW");
        }else if(Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            moveHorizontal = Input.GetAxis("Horizontal");
            moveVertical = Input.GetAxis("Vertical");
        }
        
        // Translate and Rotate work in local space and are not scaled by time, so speed is per
        // physics step. For example, a full axis with moveSpeed 0.1 moves the crab 0.1 units along
        // its facing each step.
        transform.Translate(Vector3.forward * moveVertical * moveSpeed);
        transform.Rotate(Vector3.up * moveHorizontal * rotateSpeed);
    }

    void OnTriggerEnter(Collider other)
    {
        // These are separate ifs, but a collider has only one tag, so at most one branch runs per
        // contact.
        if (other.CompareTag(Tags.SMALLTREASURE))
        {
            GameObject explosion = Instantiate(coinExplosion, other.transform.position, Quaternion.identity);
            // The effect object is removed 2 seconds after it spawns.
            Destroy(explosion, 2);
            Destroy(other.gameObject);
            audio.clip = SmallTreasure_Clip;
            audio.Play();
            Config.Player1_SmallTreasure++;
            
        }
        if (other.CompareTag(Tags.MEDIUMTREASURE))
        {
            GameObject explosion = Instantiate(emeraldExplosion, other.transform.position, Quaternion.identity);
            Destroy(explosion, 2);
            Destroy(other.gameObject);
            audio.clip = MediumTreasure_Clip;
            audio.Play();
            Config.Player1_MediumTreasure++;
        }
        if (other.CompareTag(Tags.BIGTREASURE))
        {
            GameObject explosion = Instantiate(diamondExplosion, other.transform.position, Quaternion.identity);
            Destroy(explosion, 2);
            Destroy(other.gameObject);
            audio.clip = BigTreasure_Clip;
            audio.Play();
            Config.Player1_BigTreasure++;
        }
        if (other.CompareTag(Tags.WAVES))
        {
            // A wave spawns one effect for each treasure type the crab holds, placed at the crab
            // rather than at the wave.
            if (Config.Player1_SmallTreasure >= 1)
            {
                GameObject explosion = Instantiate(coinExplosion, transform.position, Quaternion.identity);
                Destroy(explosion, 2);
            }
            if (Config.Player1_MediumTreasure >= 1)
            {
                GameObject explosion = Instantiate(emeraldExplosion, transform.position, Quaternion.identity);
                Destroy(explosion, 2);
            }
            if (Config.Player1_BigTreasure >= 1)
            {
                GameObject explosion = Instantiate(diamondExplosion, transform.position, Quaternion.identity);
                Destroy(explosion, 2);
            }

            // Halving truncates toward zero: 5 becomes 2, 1 becomes 0 and 0 stays 0.
            Config.Player1_SmallTreasure = (int)(Config.Player1_SmallTreasure * 0.5);
            Config.Player1_MediumTreasure = (int)(Config.Player1_MediumTreasure * 0.5);
            Config.Player1_BigTreasure = (int)(Config.Player1_BigTreasure * 0.5);
        }

    }
}
