/*
 * Only stores an AudioClip and a volume multiplier, which defaults to 1, both settable in the
 * Inspector.
 */
using UnityEngine;

public class CollisionSoundEffect : MonoBehaviour
{
	
	public AudioClip audioClip;
	public float volumeModifier = 1.0f;
}
