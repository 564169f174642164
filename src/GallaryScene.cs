/*
 * Drives one button of a scene-selection gallery, and the scenegallary value decides whether this
 * instance steps to the next scene, steps to the previous one, or buys the current one. Every
 * instance shares the static cur_scene index, which MainMenuButtons also reads to choose levels.
 * Unlock state is stored in PlayerPrefs as "scene_N" = 1, and the chosen playable scene is saved
 * under "scene". Touches in Update and desktop mouse callbacks both lead to the buttonAction
 * coroutine. That coroutine swaps the gallery image and shows or hides the lock, buy, price and
 * next-button textures.
 */
using UnityEngine;
using System.Collections;

public class GallaryScene : MonoBehaviour 
{
	/// <summary>
	/// Selects the branch of buttonAction that this instance runs; each gallery button is a
	/// separate component with its own value.
	/// </summary>
	public SCENE_GALLARY scenegallary = SCENE_GALLARY.SCENE_NEXT;
	public GUITexture scene_gallery;
	/// <summary>
	/// Gallery preview images indexed by cur_scene; the array Length sets the upper limit for
	/// stepping forward.
	/// </summary>
	public Texture2D[] scene_tex;
	/// <summary>
	/// This button's own images: index 0 is the normal look, index 1 the pressed or hovered look.
	/// </summary>
	public Texture2D[] scene_tex2d;
	public GUITexture scene_texture; 
	public GUITexture lock_texture;
	public GUITexture buy_texture;
	public GUITexture next_texture;
	public GUITexture next_texture_dis;
	public GUIText coins; 
	public AudioClip Sound;
	public GUIText scene_coins;
	/// <summary>
	/// Static, so all gallery buttons and MainMenuButtons see the same selected scene.
	/// </summary>
	public static int cur_scene;
	public static int total_coins;
	
	// Use this for initialization
	void Start () 
	{
		// Only a next-type instance resets the selection to 0 when it starts.
		if(scenegallary == SCENE_GALLARY.SCENE_NEXT) 
			cur_scene = 0;
		
		PlayerPrefs.SetInt ("scene", cur_scene);
		// Scene 0 is stored as unlocked, so the first scene is playable without a purchase.
		PlayerPrefs.SetInt("scene_0",1);
		
		if(MenuMusic.is_Music_On)
			GameObject.Find ("MainMusic").SendMessage("MainMenuMusicOn");
		else
			GameObject.Find ("MainMusic").SendMessage("MainMenuMusicOff");
			
		print ("cur_scene"+cur_scene);
		// An already unlocked scene hides the purchase overlay: buy button, lock image and price
		// text.
		if(PlayerPrefs.GetInt("scene_"+cur_scene)==1)
			{
				buy_texture.active = false;
				lock_texture.active = false;
				scene_coins.active = false;
			}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Read from storage every frame, so a purchase made by the buy button shows in the coin
		// label at once.
		total_coins = PlayerPrefs.GetInt("coins");
		coins.text = ""+total_coins;
		
		if (Input.touchCount > 0)
        {	
			  
            // A began touch on the button plays the click if sound is on and shows the pressed
            // image; the action fires only on an ended touch that is still over the button.
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    if (scene_texture.HitTest(touch.position))
                    {
                        if (MenuSound.is_Sound_On)
                            audio.PlayOneShot(Sound, 1);
                        scene_texture.texture = scene_tex2d[1];
                    }
                }

                if (touch.phase == TouchPhase.Ended)
                {
                    // Reset on every ended touch, even one outside the button, so the pressed
                    // image does not stay.
                    scene_texture.texture = scene_tex2d[0];
                    if (scene_texture.HitTest(touch.position))
                    {
                        StartCoroutine(buttonAction());
                    }
                }
            }
        }
	}
	
	/// <summary>
	/// Mouse callbacks do nothing on iPhone and Android, where Update already handles touches.
	/// </summary>
	public virtual void OnMouseEnter()
    {
        if (!IsMobile())
        {
            if (MenuSound.is_Sound_On)
                audio.PlayOneShot (Sound, 1); 
            scene_texture.texture = scene_tex2d[1];
        }
    }

    public virtual void OnMouseExit()
    {
        if (!IsMobile())
            scene_texture.texture = scene_tex2d[0];
    }
	
 	public virtual void OnMouseUp()
    {
        if (!IsMobile())
            StartCoroutine(buttonAction());
    }		
	
	
	/// <summary>
	/// A coroutine because a failed purchase waits one second before ending.
	/// </summary>
	IEnumerator buttonAction()
    {
		switch(scenegallary)
		{
			case SCENE_GALLARY.SCENE_NEXT:
				// Keeps the index in range: with 4 images, next stops at index 3.
				if(cur_scene < scene_tex.Length -1)
				{
					cur_scene++;				
					print("cur_scene :"+cur_scene);
					scene_gallery.texture = scene_tex[cur_scene];
					// An unlocked scene becomes the saved selection and enables the next button; a
					// locked one shows lock, buy and price and the disabled next button.
					if(PlayerPrefs.GetInt("scene_"+cur_scene)==1)
					{
						PlayerPrefs.SetInt ("scene", cur_scene);
						scene_coins.active = false;
						next_texture.active = true;
						next_texture_dis.active = false;
						lock_texture.active = false;
						buy_texture.active = false;
						
						
					}
					else if(cur_scene ==2)
					{
						// For scene 2 only the lock and price are hidden; the buy and next
						// textures keep their current state.
						lock_texture.active = false;
						scene_coins.active = false;
					}
					else
					{
						next_texture.active = false;
						next_texture_dis.active = true;
						lock_texture.active = true;
						buy_texture.active = true;
						scene_coins.active = true;
						
					}
				}
				break;
				
				
			case SCENE_GALLARY.SCENE_PREV:
				// Stops at index 0; the same unlocked, scene-2 and locked display rules as the
				// next branch follow.
				if(cur_scene>0)
				{
					cur_scene--;				
					scene_gallery.texture = scene_tex[cur_scene];
					print("cur_scene"+cur_scene);
					if(PlayerPrefs.GetInt("scene_"+cur_scene)==1)
					{
						PlayerPrefs.SetInt ("scene", cur_scene);
						next_texture.active = true;
						next_texture_dis.active = false;
						scene_coins.active = false;
						lock_texture.active = false;
						buy_texture.active = false;
						
					}
					else if(cur_scene ==2)
					{
						scene_coins.active = false;
						lock_texture.active = false;
					}
					else
					{
						scene_coins.active = true;
						next_texture.active = false;
						next_texture_dis.active = true;
						lock_texture.active = true;
						buy_texture.active = true;
					}
				}
				break;
				
				
			case SCENE_GALLARY.SCENE_BUY:
				// Coin total is re-read from storage right before the price check.
				total_coins = PlayerPrefs.GetInt("coins");
				// Prices are 10000, 20000 and 30000 for scenes 1, 2 and 3; for example 25000 coins
				// buys scene 2 and leaves 5000 saved under "coins". Any other index does nothing.
				if(cur_scene == 1)
				{
					if(total_coins>=10000)
					{
						total_coins -= 10000;
						PlayerPrefs.SetInt("scene_"+cur_scene,1);
						PlayerPrefs.SetInt ("scene", cur_scene);
						PlayerPrefs.SetInt("coins",total_coins);
						scene_coins.active = false;
						next_texture.active = true;
						next_texture_dis.active = false;
						buy_texture.active = false;
						lock_texture.active = false;
						
					}
					else
					{
						// Not enough coins: waits one second and ends with nothing changed.
						yield return new WaitForSeconds(1);
					}
				}
				else if(cur_scene == 2)
				{
					if(total_coins>=20000)
					{
						total_coins -= 20000;
						PlayerPrefs.SetInt("scene_"+cur_scene,1);
						PlayerPrefs.SetInt ("scene", cur_scene);
						PlayerPrefs.SetInt("coins",total_coins);
						next_texture.active = true;
						next_texture_dis.active = false;
						buy_texture.active = false;
						lock_texture.active = false;
					}
					else
					{	
						yield return new WaitForSeconds(1);
					}
				}
				else if(cur_scene == 3)
				{
					if(total_coins>=30000)
					{
						total_coins -= 30000;
						PlayerPrefs.SetInt("scene_"+cur_scene,1);
						PlayerPrefs.SetInt ("scene", cur_scene);
						PlayerPrefs.SetInt("coins",total_coins);
						next_texture.active = true;
						next_texture_dis.active = false;
						buy_texture.active = false;
						lock_texture.active = false;
						
					}
					else
					{
						yield return new WaitForSeconds(1);
					}
				}
				break;
				
		}
	 }
	
	/// <summary>
	/// True only for the iPhone and Android players; the mouse callbacks use it to skip desktop
	/// handling.
	/// </summary>
	public virtual bool IsMobile()
    {
        bool ret = Application.platform == RuntimePlatform.IPhonePlayer;
        if (!ret) { ret = Application.platform == RuntimePlatform.Android; }
        return ret;
    }

}
