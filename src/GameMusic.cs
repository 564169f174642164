/*
 * Plays or stops the attached AudioSource on GameMusicOn and GameMusicOff messages.
 */
using UnityEngine;

public class GameMusic : MonoBehaviour {
	
	void GameMusicOn()
	{
		audio.Play();
	}
	
		void GameMusicOff()
	{
		audio.Stop();
	}
}
