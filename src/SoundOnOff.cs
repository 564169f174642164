/*
 * Mutes or restores this object's AudioSource by setting its volume to 0 or 1.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour
{
	public virtual void SoundOn()
	{
		audio.volume=1f;
	}

	public virtual void SoundOff()
	{
		audio.volume=0f;
	}

}
