/*
 * Runs one button of the level gallery, where levelgallary chooses whether a press steps forward
 * or back through the levels. All buttons share the static cur_level index. The saved scene value,
 * together with its scene_N unlock, picks which texture array is shown: level_tex for 0 or
 * level_tex1 for 1. Each step checks the level's unlock flag, level1_N or level2_N by scene, and
 * shows either the start button or the lock. Input flows as in the car gallery, from touches in
 * Update or from mouse callbacks off mobile.
 */
using UnityEngine;

[System.Serializable]
public class GallaryLevel : MonoBehaviour 
{
	/// <summary>
	/// Shown level index, shared by every gallery button and read by the car control script.
	/// </summary>
	public static int cur_level;
	public LEVEL_GALLARY levelgallary = LEVEL_GALLARY.LEVEL_NEXT;
	public GUITexture level_gallery;
	public Texture2D[] level_tex;
	public Texture2D[] level_tex1;
	public Texture2D[] level_tex2d;
	public GUITexture level_texture;
	public GUITexture lock_texture;
	public GUITexture start_texture;
	public GUITexture start_texture_dis;
	public GUIText coins;
	 public static int total_coins;
	public AudioClip Sound;
	 /// <summary>
	 /// Counter kept in 0..5, stepped alongside cur_level and saved under a lvl key.
	 /// </summary>
	 public static int lvlno;
	
	
	public virtual void Start (){
		
		// The first level of each scene is unlocked on every visit.
		PlayerPrefs.SetInt ("level1_0", 1);
		PlayerPrefs.SetInt ("level2_0", 1);
		lvlno = 0;

			if (MenuMusic.is_Music_On)
				GameObject.Find ("MainMusic").SendMessage ("MainMenuMusicOn");
			else
				GameObject.Find ("MainMusic").SendMessage ("MainMenuMusicOff");
		
		// If neither condition holds, the gallery keeps whatever texture it was set up with.
		if (PlayerPrefs.GetInt ("scene_0") == 1 && PlayerPrefs.GetInt ("scene") == 0) {
			
			level_gallery.texture = level_tex [0];
		}
		if (PlayerPrefs.GetInt ("scene_1") == 1 && PlayerPrefs.GetInt ("scene") == 1) {
			
			level_gallery.texture = level_tex1 [0];
		}
		Debug.Log ("Scene 1");				
		// Start resets the index on every button, so the gallery opens on level 0.
		cur_level = 0;
		
		PlayerPrefs.SetInt ("level_0", 1);
		
		// Level 0 was just marked unlocked, so this hides the lock.
		if (PlayerPrefs.GetInt ("level_" + cur_level) == 1) 
			lock_texture.active = false; 
	}
	
	public virtual void Update (){
		
		if(Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				Application.LoadLevel("MenuScene");
			}
		}
		// Coins are reread from PlayerPrefs each frame to stay in step with purchases.
		total_coins = PlayerPrefs.GetInt ("coins");
		coins.text = "" + total_coins;
		if(Input.touchCount > 0)
		{
			foreach(Touch touch in Input.touches)
			{
				// Touches are handled on every platform, while the mouse callbacks below skip
				// iPhone and Android.
				if(touch.phase == TouchPhase.Began && level_texture.HitTest(touch.position))
				{
					if (MenuSound.is_Sound_On) audio.PlayOneShot(Sound,1);
					level_texture.texture = level_tex2d[1];
				}
				if(touch.phase == TouchPhase.Ended)
				{
					
					level_texture.texture = level_tex2d[0];
					if(level_texture.HitTest(touch.position))
						buttonAction();
				}
			}
		}
    
	}
	
	public virtual void OnMouseEnter()
	{
		if (!IsMobile ()) 
		{
			if (MenuSound.is_Sound_On) 
				audio.PlayOneShot(Sound,1);
			level_texture.texture = level_tex2d[1];
		}
	}
	
     public virtual void OnMouseExit () 
	 {
 		if (!IsMobile ())level_texture.texture = level_tex2d[0];
     }
	 
	 public virtual void OnMouseUp()
	{
		if (!IsMobile ()) 
			buttonAction();
	}
	
	public virtual void buttonAction()
	 {
		switch (levelgallary)
		{
			case LEVEL_GALLARY.LEVEL_NEXT:
		
				// cur_level stays within 0..level_tex.Length-1, so level_tex1 needs at least as
				// many entries.
				if(cur_level < level_tex.Length-1)
				{
					cur_level++;
					// The texture update and the unlock check repeat the same scene test, so a
					// scene that is not unlocked leaves the display unchanged while the index
					// still moves.
					if (PlayerPrefs.GetInt ("scene_0") == 1 && PlayerPrefs.GetInt ("scene") == 0)
						level_gallery.texture = level_tex[cur_level];
					
					if (PlayerPrefs.GetInt ("scene_1") == 1 && PlayerPrefs.GetInt ("scene") == 1)
						level_gallery.texture = level_tex1[cur_level];
					
					if (PlayerPrefs.GetInt ("scene_0") == 1 && PlayerPrefs.GetInt ("scene") == 0)
					{
						if (PlayerPrefs.GetInt ("level1_" + cur_level) == 1)
						{
							Debug.Log ("Scene 1");
							
							// lvlno rises only on reaching an unlocked level; from 5 it stays at 5
							// but is still saved.
							if (lvlno < 5) lvlno++;
							
							PlayerPrefs.SetInt ("lvl1_" + lvlno, lvlno);
							Debug.Log ("lvl1_" + lvlno);
							
							start_texture.active = true;
							start_texture_dis.active = false;
							lock_texture.active = false;
						} else
						{
							start_texture.active = false;
							start_texture_dis.active = true;
							lock_texture.active = true;
						}
					}
					else if (PlayerPrefs.GetInt ("scene_1") == 1 && PlayerPrefs.GetInt ("scene") == 1)
					{
						if (PlayerPrefs.GetInt ("level2_" + cur_level) == 1)
						{
							Debug.Log ("Scene 2");
							
							if (lvlno < 5) 
								lvlno++;
							
							PlayerPrefs.SetInt ("lvl2_" + lvlno, lvlno);
							Debug.Log ("lvl2_" + lvlno);
							
							start_texture.active = true;
							start_texture_dis.active = false;
							lock_texture.active = false;
						} else
						{
							start_texture.active = false;
							start_texture_dis.active = true;
							lock_texture.active = true;
						}
					}	
				}
				
			break;
			case LEVEL_GALLARY.LEVEL_PREV:
					
				if(cur_level > 0)
				{
					cur_level--;
			
					if (PlayerPrefs.GetInt ("scene_0") == 1 && PlayerPrefs.GetInt ("scene") == 0)
						level_gallery.texture = level_tex[cur_level];
					
					if (PlayerPrefs.GetInt ("scene_1") == 1 && PlayerPrefs.GetInt ("scene") == 1)
						level_gallery.texture = level_tex1[cur_level];
					
					if (PlayerPrefs.GetInt ("scene_0") == 1 && PlayerPrefs.GetInt ("scene") == 0)
					{
						if (PlayerPrefs.GetInt ("level1_" + cur_level) == 1)
						{
							// Stepping back mirrors this, and lvlno falls no lower than 0.
							if (lvlno > 0) 
								lvlno--;
							
							PlayerPrefs.SetInt ("lvl1_" + lvlno, lvlno);
							Debug.Log ("lvl1_" + lvlno);
							
							start_texture.active = true;
							start_texture_dis.active = false;
							lock_texture.active = false;
						} else
						{
							start_texture.active = false;
							start_texture_dis.active = true;
							lock_texture.active = true;
						}
					}
					else if (PlayerPrefs.GetInt ("scene_1") == 1 && PlayerPrefs.GetInt ("scene") == 1)
					{
						if(PlayerPrefs.GetInt("level2_"+cur_level) == 1)
						{
							if (lvlno > 0) 
								lvlno--;
							
							PlayerPrefs.SetInt("lvl2_"+lvlno,lvlno);
							Debug.Log ("lvl2_"+lvlno);
							
							start_texture.active = true;
							start_texture_dis.active = false;
							lock_texture.active = false;
						}else
						{
							start_texture.active = false;
							start_texture_dis.active = true;
							lock_texture.active = true;
						}
					}
				}
			break;
		}
    
	}
	
	public virtual bool IsMobile (){
		bool mobile =  (Application.platform == RuntimePlatform.IPhonePlayer);
		if (!mobile) {
			mobile = (Application.platform == RuntimePlatform.Android);
		}
		return mobile;
	}
}
