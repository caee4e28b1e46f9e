/*
 * Spins a treasure pickup each frame, choosing the axis by its tag, and destroys it when a wave's
 * trigger touches it.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

    public float rotationSpeed;
    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag(Tags.WAVES))
        {
            Object.Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update () {
        if (gameObject.CompareTag(Tags.SMALLTREASURE))
        {
            // The rotation is applied per frame and not scaled by Time.deltaTime, so the spin
            // speed follows the frame rate.
            transform.Rotate(Vector3.right * rotationSpeed);
        }
        else if (gameObject.CompareTag(Tags.MEDIUMTREASURE))
        {
            transform.Rotate(Vector3.up * rotationSpeed);
        }
        else if (gameObject.CompareTag(Tags.BIGTREASURE))
        {
            transform.Rotate(Vector3.up * rotationSpeed);
        }
    }
}
