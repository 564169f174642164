/*
 * Toggle button for sound effects. The static is_Sound_On is checked by the other buttons before
 * they play click sounds, and it is saved as "sound" (1 on, 0 off). No message is sent, because
 * the other scripts read the flag directly. A touch toggles on press-began and a mouse click
 * toggles on release, only on desktop.
 */
using UnityEngine;

public class MenuSound : MonoBehaviour 
{		
		public  GUITexture menuSound;
		public  Texture2D[] Sound_tex_on;
		public  Texture2D[] Sound_tex_off;
		
		/// <summary>
		/// Static and read by GallaryScene, MainMenuButtons and MenuMusic before playing their
		/// clicks.
		/// </summary>
		public static bool is_Sound_On;
		public  AudioClip click;
		public static bool is_touch_on_btn;
		
		// Use this for initialization
		void Start () 
		{
			
			// A missing key reads as 0, so the first launch stores sound as on.
			if(PlayerPrefs.GetInt("is_first_sound") == 0)
			{
				PlayerPrefs.SetInt("is_first_sound",1);
				PlayerPrefs.SetInt ("sound", 1);
				is_Sound_On =true;
			}
				
			if(PlayerPrefs.GetInt("sound") ==1)
					is_Sound_On= true;			
			else
				is_Sound_On= false;
			
			
			if (is_Sound_On) 
			{
					print ("sound on");
					menuSound.texture= Sound_tex_on[0];
			} 
			else
			{
					print ("sound on");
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
					// Toggles on press-began and saves the new value to "sound" right away.
					if (menuSound.HitTest(touch.position))
					{
						if(is_Sound_On)
						{
							is_Sound_On = false;
							 if (is_Sound_On) 
								{
										print ("sound on selector");
										menuSound.texture= Sound_tex_on[0];
								} 
								else
								{
										print ("sound off selector");
										menuSound.texture= Sound_tex_off[0];								
								}
							if (is_Sound_On)
								audio.PlayOneShot(click);
								PlayerPrefs.SetInt ("sound", 0);
						}
						else 
						{
							is_Sound_On = true;
							
								if (is_Sound_On) 
									menuSound.texture= Sound_tex_on[0];
								else
									menuSound.texture= Sound_tex_off[0];
								
								PlayerPrefs.SetInt ("sound", 1);
							
						}
					}
				}
					
					
			}
		}
	}

		
	public virtual void OnMouseEnter()
	{
		
		
		 if (is_Sound_On) 
			{
					print ("sound on selector");
					menuSound.texture= Sound_tex_on[0];
			} 
			else
			{
					print ("sound off selector");
					menuSound.texture= Sound_tex_off[0];								
			}
				
			if (is_Sound_On)
				audio.PlayOneShot(click);
	}
	
	public virtual void OnMouseExit()
	{
		 if (is_Sound_On) 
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
	/// Desktop only; turning sound off still plays one last click, while turning it on is silent.
	/// </summary>
	public virtual void OnMouseUp()
	{
		if (!IsMobile())
		{
			if (is_Sound_On)
				{
					is_Sound_On = false;
					
						menuSound.texture= Sound_tex_off[0];								
						audio.PlayOneShot(click);
						PlayerPrefs.SetInt ("sound", 0);
				}
			else 
				{
					is_Sound_On = true;
					
						
						menuSound.texture= Sound_tex_on[0];
			
						PlayerPrefs.SetInt ("sound", 1);
						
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
