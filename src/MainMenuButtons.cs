/*
 * A general menu button whose menu value chooses its action: loading a menu scene, opening a store
 * page, or starting, retrying or advancing a level. Touches in Update and desktop mouse callbacks
 * both call buttonAction. Level names are built as "lvl1_" or "lvl2_" plus GallaryLevel.cur_level.
 * The prefix comes from the stored "scene" and "scene_N" flags and from the static
 * GallaryScene.cur_scene. A banner ad is shown when the button starts and hidden when a level is
 * entered.
 */
using UnityEngine;


public class MainMenuButtons : MonoBehaviour 
{	
	public MainMenu menu =MainMenu.NEXT; 	
	public Texture2D[] car_tex2d;
	public GUITexture car_texture;
	public GUITexture loading;
	public static int car;
	public static int adds;
	
	public AudioClip Sound;
	
	void Start () 
	{
		AdsManager.ShowBanner ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if (Input.touchCount > 0)
    	{
        // Began shows the pressed image and plays the click if sound is on; ended runs the action
        // only when released over the button.
        foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    if (car_texture.HitTest(touch.position))
                    {
						if(MenuSound.is_Sound_On)
							audio.PlayOneShot(Sound);
					    car_texture.texture = car_tex2d[1];
                    }
                }

                if (touch.phase == TouchPhase.Ended)
                {
					if (car_texture.HitTest(touch.position)) {
						buttonAction();
					}
										
						// Reset on every ended touch, so the pressed image never stays after
						// release.
						car_texture.texture = car_tex2d[0];
							
                }
            }
        }
	}
	
	public virtual void OnMouseEnter()
    {
        if (!IsMobile())
        {
            if(MenuSound.is_Sound_On)
			audio.PlayOneShot(Sound);
			car_texture.texture = car_tex2d[1];
                
        }
    }

    public virtual void OnMouseExit()
    {
        if (!IsMobile())
            car_texture.texture = car_tex2d[0];
    }

    public virtual void OnMouseUp()
    {
        if (!IsMobile())
            buttonAction();
    }


	public virtual void buttonAction()
    {
		
      switch(menu)
		{
		case MainMenu.NEXT:
			Application.LoadLevel("Menu_Level");
			break;
			
		case MainMenu.VEHICLE:
			Application.LoadLevel("Menu_Vehicle");
			break;
			
		case MainMenu.LEVEL:
			Application.LoadLevel("Menu_Level");
			break;
			
		case MainMenu.MORE:
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
			break;
			
		case MainMenu.BACK:
			Application.LoadLevel("Menu_Scene");
			break;
			
		// START raises cur_level before loading, so cur_level 0 with scene 0 selected loads
		// "lvl1_1". Scenes 0 and 1 are matched through the stored "scene" value, and scene 2
		// through the static cur_scene with the "lvl2_" prefix.
		case MainMenu.START:
				AdsManager.HideBanner();
				if((PlayerPrefs.GetInt("scene_0") == 1)&&(PlayerPrefs.GetInt("scene")== 0))
				{
							GallaryLevel.cur_level += 1; 				
							Application.LoadLevel("lvl1_"+GallaryLevel.cur_level);	
							print("lvl1_"+GallaryLevel.cur_level);
				}
				if((PlayerPrefs.GetInt("scene_1") == 1)&&(PlayerPrefs.GetInt("scene")== 1))
				{
							GallaryLevel.cur_level += 1; 				
							Application.LoadLevel("lvl2_"+GallaryLevel.cur_level);
							print("lvl2_"+GallaryLevel.cur_level);	
					
				}
				if((PlayerPrefs.GetInt("scene_"+GallaryScene.cur_scene) == 1)&&(GallaryScene.cur_scene == 2))
				{
							GallaryLevel.cur_level += 1; 				
							Application.LoadLevel("lvl2_"+GallaryLevel.cur_level);	
							print("lvl1_"+GallaryLevel.cur_level);
				}
				
			break;
			
		case MainMenu.MAINMENU:
			Application.LoadLevel("Menu_Scene");
			break;
			
		// RETRY reloads the current cur_level without changing it.
		case MainMenu.RETRY:
				AdsManager.HideBanner();
				if((PlayerPrefs.GetInt("scene_0") == 1)&&(PlayerPrefs.GetInt("scene")== 0))
					Application.LoadLevel("lvl1_"+GallaryLevel.cur_level);
					
				if((PlayerPrefs.GetInt("scene_1") == 1)&&(PlayerPrefs.GetInt("scene")== 1))
					Application.LoadLevel("lvl2_"+GallaryLevel.cur_level);

				if((PlayerPrefs.GetInt("scene_"+GallaryScene.cur_scene) == 1)&&(GallaryScene.cur_scene == 2))
					Application.LoadLevel("lvl2_"+GallaryLevel.cur_level);
			
			break; 
		
		// NEXTLEVEL advances cur_level by one and loads that level for the selected scene.
		case MainMenu.NEXTLEVEL:
				AdsManager.HideBanner();
				if((PlayerPrefs.GetInt("scene_0") == 1)&&(PlayerPrefs.GetInt("scene")== 0))
				{
					GallaryLevel.cur_level++;
					Application.LoadLevel("lvl1_"+GallaryLevel.cur_level);	
					
				}
				
				// For scene 1, the advance is skipped once "level2_5" is stored as 1.
				if((PlayerPrefs.GetInt("scene_1") == 1)&&(PlayerPrefs.GetInt("scene")== 1)&&(PlayerPrefs.GetInt("level2_5")!= 1))
				{
					GallaryLevel.cur_level++;
					Application.LoadLevel("lvl2_"+GallaryLevel.cur_level);	
					
				}

				if((PlayerPrefs.GetInt("scene_"+GallaryScene.cur_scene) == 1)&&(GallaryScene.cur_scene == 2))
				{
					GallaryLevel.cur_level++;
					Application.LoadLevel("lvl2_"+GallaryLevel.cur_level);	
				}
			
			break; 
			
				
		}
    }
	 
	
	/// <summary>
	/// True only for the iPhone and Android players, so the mouse callbacks act only on desktop.
	/// </summary>
	public virtual bool IsMobile()
    {
        bool ret = Application.platform == RuntimePlatform.IPhonePlayer;
        if (!ret) { ret = Application.platform == RuntimePlatform.Android; }
        return ret;
    }
}
