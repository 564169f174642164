/*
 * Only stores a GameObject reference, effect, that can be set in the Inspector; the class has no
 * behaviour of its own.
 */
using UnityEngine;


public class CollisionParticleEffect : MonoBehaviour
{

	public GameObject effect;
}
