/*
 * A plain stand-in for the character controller that PlatformerPushBodies reads: its walk speed and
 * its current speed, which the host sets.
 */
using UnityEngine;

public class PlatformerController : MonoBehaviour
{
	public PlatformerControllerMovement movement = new PlatformerControllerMovement();
	// host
	public float speed;

	public float GetSpeed() => speed;
}

public class PlatformerControllerMovement
{
	public float walkSpeed;
}
