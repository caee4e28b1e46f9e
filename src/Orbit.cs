/*
 * Turns the object around the world origin's vertical axis at degreesPerSecond, independent of
 * frame rate.
 */
using UnityEngine;

public class Orbit : MonoBehaviour
{
	public float degreesPerSecond = 10.0f;

	void Update()
	{
		transform.RotateAround( Vector3.zero, Vector3.up, degreesPerSecond * Time.deltaTime );
	}
}
