/*
 * When the player car enters this trigger, it starts the car's LevelComplete coroutine, stores
 * "level_N" = 1 for GallaryLevel.cur_level plus one, and shows the completion window. For example,
 * cur_level 3 unlocks "level_4".
 */
using UnityEngine;

public class LvlComplete : MonoBehaviour 
{
	public CarControl2 Complete;
	public GallaryLevel lvl_gallary;
	public GameObject lvlcomplete_guiwindow;
	private int unlocktime;
	private int currentlevel;
	public int unlocklevel;
	public GUITexture next_texture;	


	void OnTriggerEnter(Collider other)
	{
       if(other.gameObject.tag=="playercar"){
			StartCoroutine(Complete.LevelComplete());
			currentlevel = GallaryLevel.cur_level;
			currentlevel++;
			PlayerPrefs.SetInt("level_"+currentlevel,1);
			
			lvlcomplete_guiwindow.SetActiveRecursively(true);
		} 
	}
}
