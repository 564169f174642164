/*
 * Pushes non-kinematic rigidbodies on pushLayers that the character controller runs into. The push
 * is horizontal only and is scaled by pushPower and the controller's speed, capped at its walk
 * speed.
 */
using UnityEngine;

public class PlatformerPushBodies : MonoBehaviour
{
	public float pushPower = 0.5f;
	public LayerMask pushLayers = -1;
  	
	PlatformerController controller;
 	
	public virtual void  Start()
	{
		controller = ((PlatformerController)GetComponent(typeof(PlatformerController)));
	}


	public virtual void  OnControllerColliderHit(ControllerColliderHit hit)
	{
		
		Rigidbody body = hit.collider.attachedRigidbody;
		
		if (body == null || body.isKinematic)
		return;
		// The body's layer becomes a single bit, for example layer 8 gives 256. The default
		// pushLayers of -1 has every bit set, so every layer passes.
		int bodyLayerMask = 1 << body.gameObject.layer;
		if ((bodyLayerMask & pushLayers.value) == 0)
		return;
			
		
		// Hits made while moving steeply downward, such as landing on the body, do not push it.
		if (hit.moveDirection.y < -0.3f)
		return;
		
		// The push direction's y is set to 0, so bodies are pushed only sideways.
		body.velocity = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z) * pushPower * Mathf.Min(controller.GetSpeed(), controller.movement.walkSpeed);
	}
}
