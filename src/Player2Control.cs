/*
 * Controls player 2's crab with the same logic as Player1Control, but it reads the P2 input axes
 * and updates the Player2 counters in Config. It covers movement each physics step, treasure
 * pickup with an effect, a sound and a count, and halving of every count when a wave hits.
 */
using UnityEngine;

public class Player2Control : MonoBehaviour
{
    public float moveSpeed;
    public float rotateSpeed;
    public GameObject coinExplosion;
    public GameObject emeraldExplosion;
    public GameObject diamondExplosion;
    AudioClip SmallTreasure_Clip;
    AudioClip MediumTreasure_Clip;
    AudioClip BigTreasure_Clip;
    AudioSource audio;
    Quaternion localRotation;

    public float[] multipleArray = { 0.2f, 0.25f, 0.3f };
    // Use this for initialization
    void Start()
    {
        // A missing clip path gives null here, and playing a null clip gives no sound.
        SmallTreasure_Clip = Resources.Load("Sounds/SmallTreasure") as AudioClip;
        MediumTreasure_Clip = Resources.Load("Sounds/MediumTreasure") as AudioClip;
        BigTreasure_Clip = Resources.Load("Sounds/BigTreasure") as AudioClip;
        audio = GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        float moveHorizontal = 0;
        float moveVertical = 0;
        // Platforms other than Windows and macOS leave both inputs at 0, so player 2 cannot move
        // there.
        if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            moveHorizontal = Input.GetAxis("HorizontalWP2");
            moveVertical = Input.GetAxis("VerticalWP2");
        }else if(Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            moveHorizontal = Input.GetAxis("HorizontalP2");
            moveVertical = Input.GetAxis("VerticalP2");
        }


        // Movement is in local space and not time-scaled; FixedUpdate's fixed step keeps it steady
        // whatever the frame rate.
        transform.Translate(Vector3.forward * moveVertical * moveSpeed);
        transform.Rotate(Vector3.up * moveHorizontal * rotateSpeed);
    }

    void OnTriggerEnter(Collider other)
    {
        // A collider has one tag, so only one of the four checks matches on a given contact.
        if (other.CompareTag(Tags.SMALLTREASURE))
        {
            GameObject explosion = Instantiate(coinExplosion, other.transform.position, Quaternion.identity);
            // Each pickup effect removes itself after 2 seconds.
            Destroy(explosion, 2);
            Destroy(other.gameObject);
            audio.clip = SmallTreasure_Clip;
            audio.Play();
            Config.Player2_SmallTreasure++;
        }
        if (other.CompareTag(Tags.MEDIUMTREASURE))
        {
            GameObject explosion = Instantiate(emeraldExplosion, other.transform.position, Quaternion.identity);
            Destroy(explosion, 2);
            Destroy(other.gameObject);
            audio.clip = MediumTreasure_Clip;
            audio.Play();
            Config.Player2_MediumTreasure++;
        }
        if (other.CompareTag(Tags.BIGTREASURE))
        {
            GameObject explosion = Instantiate(diamondExplosion, other.transform.position, Quaternion.identity);
            Destroy(explosion, 2);
            Destroy(other.gameObject);
            audio.clip = BigTreasure_Clip;
            audio.Play();
            Config.Player2_BigTreasure++;
        }

        if (other.CompareTag(Tags.WAVES))
        {
            // Effects appear at the crab, one for each treasure type with a count of at least 1.
            if (Config.Player2_SmallTreasure >= 1)
            {
                GameObject explosion = Instantiate(coinExplosion, transform.position, Quaternion.identity);
                Destroy(explosion, 2);
            }
            if (Config.Player2_MediumTreasure >= 1)
            {
                GameObject explosion = Instantiate(emeraldExplosion, transform.position, Quaternion.identity);
                Destroy(explosion, 2);
            }
            if (Config.Player2_BigTreasure >= 1)
            {
                GameObject explosion = Instantiate(diamondExplosion, transform.position, Quaternion.identity);
                Destroy(explosion, 2);
            }

            // The int cast drops the half: 3 becomes 1, 1 becomes 0.
            Config.Player2_SmallTreasure = (int)(Config.Player2_SmallTreasure * 0.5);
            Config.Player2_MediumTreasure = (int)(Config.Player2_MediumTreasure * 0.5);
            Config.Player2_BigTreasure = (int)(Config.Player2_BigTreasure * 0.5);
        }
    }
}
