/*
 * Runs the pause or resume action stored in menu when Escape is pressed, when a touch ends on
 * car_texture, or, off Android and iPhone, when the mouse is released over this object.
 * car_tex2d[1] is shown while the button is pressed and car_tex2d[0] otherwise. Resuming hides the
 * banner ad, sets the music from MenuSound.is_Sound_On, restores time, hides pause_menu and shows
 * pause_texture. Pausing does the reverse and shows an interstitial ad.
 */
using UnityEngine;

public class Pause_Menu : MonoBehaviour
{
	public PauseMenu menu = PauseMenu.RESUME;
	public Texture2D[] car_tex2d;
	public GUITexture car_texture;

	public GUITexture pause_texture;

	public GUITexture loading;

	public AudioClip Sound;

	public GameObject pause_menu;

	public bool heyzap = true;	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) buttonAction(menu);
		if (Input.touchCount > 0)
		{
			foreach (Touch t in Input.touches)
			{
				if(t.phase == TouchPhase.Began)
				{
					// Every touch that begins plays Sound, even when it misses the button; only
					// touches on car_texture swap in the pressed texture.
					if(car_texture.HitTest(t.position)) car_texture.texture  = car_tex2d[1];
					audio.PlayOneShot(Sound);
				}
				if(t.phase == TouchPhase.Ended)
				{
					if(car_texture.HitTest(t.position)) buttonAction(menu);
					// Any touch that ends resets the texture, whether or not it was on the button.
					car_texture.texture = car_tex2d[0];
				}
			}
		}

	}

	void OnMouseEnter() {
		// The mouse handlers do nothing on Android and iPhone, where the touch loop in Update
		// handles the button.
		if(!IsMobile())
		car_texture.texture = car_tex2d[1];	
   }
 	
 	void OnMouseExit() {
		if(!IsMobile())
		car_texture.texture = car_tex2d[0];	
	}
 
  	public static int car;
	void OnMouseUp() 
	{
		if(!IsMobile())
		{
			buttonAction(menu);
			car_texture.texture = car_tex2d[0];

		}
	}

	public virtual  void buttonAction(PauseMenu menu)
	{
		switch (menu)
		{
			case PauseMenu.RESUME:
				                    AdsManager.HideBanner ();
										if (MenuSound.is_Sound_On)
										GameObject.Find("GameMusic").SendMessage("GameMusicOn");
										else
										GameObject.Find("GameMusic").SendMessage("GameMusicOff");
										// With a time scale of 1, physics and time-based movement
										// run at normal speed again.
										Time.timeScale = 1;
										
										pause_menu.SetActiveRecursively(false);
										pause_texture.active = true;
										
										break;

			case PauseMenu.PAUSE:       

			AdsManager.ShowHeyzapInterstitial ();
										GameObject.Find("GameMusic").SendMessage("GameMusicOff");
										pause_menu.SetActiveRecursively(true);
										// A time scale of 0 freezes physics and scaled time, but
										// Update and OnGUI still run, so the Escape key and
										// touches are still read.
										Time.timeScale = 0;
										pause_texture.active = false;

						   			 	break;
		}
	}

	public virtual  bool IsMobile ()
	{
		// This is true only on the Android and iPhone players.
		bool result = Application.platform == RuntimePlatform.Android;
	
		if (!result)
		{
			result = (Application.platform == RuntimePlatform.IPhonePlayer);
		}
	

		return result;
	}
}
