/*
 * Plays or stops the attached AudioSource on MainMenuMusicOn and MainMenuMusicOff messages, which
 * MenuMusic and GallaryScene send.
 */
using UnityEngine;

public class MainMenu_Music : MonoBehaviour {
	
	void MainMenuMusicOn()
	{
		audio.Play();
	}
	
		void MainMenuMusicOff()
	{
		audio.Stop();
	}
}
