/*
 * Toggle button for background music. The static is_Music_On is read by GallaryScene and saved as
 * "music" (1 on, 0 off). Changes reach the music through SendMessage to the object named
 * "MainMusic". A touch toggles on press-began and a mouse click toggles on release, only on
 * desktop. Hovering only refreshes the icon.
 */
using UnityEngine;

public class MenuMusic : MonoBehaviour 
{		
		public  GUITexture menuSound;
		public  Texture2D[] Sound_tex_on;
		public  Texture2D[] Sound_tex_off;
		
		/// <summary>
		/// Static, so other scripts can check the music setting without a reference to this
		/// component.
		/// </summary>
		public static bool is_Music_On;
		public  AudioClip click;
		public static bool is_touch_on_btn;
		
		// Use this for initialization
		void Start () 
		{
			// GetInt returns 0 for a missing key, so the first launch sets music on and records
			// that the default was applied.
			if(PlayerPrefs.GetInt("is_first_music") == 0)
			{
				PlayerPrefs.SetInt("is_first_music",1);
				PlayerPrefs.SetInt ("music", 1);
				is_Music_On = true;
			}
			// The stored value decides the starting state and is sent to "MainMusic" at once.
			if(PlayerPrefs.GetInt("music") == 1)
			{
				is_Music_On= true;	
				GameObject.Find ("MainMusic").SendMessage("MainMenuMusicOn");
			}
			else
			{
				is_Music_On= false;
				GameObject.Find ("MainMusic").SendMessage("MainMenuMusicOff");	
			}
			
			if (is_Music_On) 
			{
					print ("music on");
					menuSound.texture= Sound_tex_on[0];
			} 
			else
			{
					print ("music off");
					menuSound.texture= Sound_tex_off[0];								
			}
			
		}
		
		// Update is called once per frame
		void Update () {
					
		if (Input.touchCount > 0)
    	{
        foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
					// Toggles on press-began, so one tap flips the setting once even before the
					// finger lifts.
					if (menuSound.HitTest(touch.position))
					{
						if (is_Music_On)
							{
								is_Music_On = false;
								GameObject.Find ("MainMusic").SendMessage("MainMenuMusicOff");	
								
								 if (is_Music_On) 
									{
											print ("sound on selector");
											menuSound.texture= Sound_tex_on[0];
									} 
									else
									{
											print ("sound off selector");
											menuSound.texture= Sound_tex_off[0];								
									}
								if (is_Music_On)
									audio.PlayOneShot(click);
								// Saved right away, so the choice survives a restart.
								PlayerPrefs.SetInt ("music", 0);
							}
						else 
							{
								is_Music_On = true;
								
									if (is_Music_On) 
										menuSound.texture= Sound_tex_on[0];
									else
										menuSound.texture= Sound_tex_off[0];
									
									PlayerPrefs.SetInt ("music", 1);
									GameObject.Find ("MainMusic").SendMessage("MainMenuMusicOn");
							}
					}
				}
					
					
			}
		}
	}

		
	/// <summary>
	/// Hover redraws the icon for the current state and plays the click only while music is on.
	/// </summary>
	public virtual void OnMouseEnter()
	{
		
		
		 if (is_Music_On) 
			{
					print ("sound on selector");
					menuSound.texture= Sound_tex_on[0];
			} 
			else
			{
					print ("sound off selector");
					menuSound.texture= Sound_tex_off[0];								
			}
				
			if (is_Music_On)
				audio.PlayOneShot(click);
	}
	
	public virtual void OnMouseExit()
	{
		 if (is_Music_On) 
			{
					print ("sound on selector");
					menuSound.texture= Sound_tex_on[0];
			} 
			else
			{
					print ("sound off selector");
					menuSound.texture= Sound_tex_off[0];								
			}
	}
	
	/// <summary>
	/// Desktop only; switching off plays the click, while switching on does not.
	/// </summary>
	public virtual void OnMouseUp()
	{
		if (!IsMobile())
		{
			if (is_Music_On)
				{
					is_Music_On = false;
					GameObject.Find ("MainMusic").SendMessage("MainMenuMusicOff");	
					
						menuSound.texture= Sound_tex_off[0];								
						audio.PlayOneShot(click);
						PlayerPrefs.SetInt ("music", 0);
				}
			else 
				{
					is_Music_On = true;
					
						menuSound.texture= Sound_tex_on[0];
			
						PlayerPrefs.SetInt ("music", 1);
						GameObject.Find ("MainMusic").SendMessage("MainMenuMusicOn");					
					
				}
		}
	}
	
	public virtual bool IsMobile()
    {
        bool ret = Application.platform == RuntimePlatform.IPhonePlayer;
        if (!ret) { ret = Application.platform == RuntimePlatform.Android; }
        return ret;
    }

}
