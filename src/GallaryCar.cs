/*
 * Runs one button of the car gallery, where the cargallary value picks whether a press steps to
 * the next car, steps to the previous one, or buys the shown car. All buttons share the static
 * cur_car index and read unlock flags saved as car_N in PlayerPrefs. They toggle the lock, buy,
 * price and next textures to match. Presses arrive from touches in Update on every platform and
 * from mouse callbacks elsewhere, and both paths end in the buttonAction coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GallaryCar : MonoBehaviour 
{
	/// <summary>
	/// Index of the car being shown, shared by every gallery button and read by the car control
	/// script.
	/// </summary>
	public static int cur_car;
	public CAR_GALLARY cargallary = CAR_GALLARY.CAR_NEXT;
	public GUITexture car_gallery;
	public Texture2D[] car_tex;
	public Texture2D[] car_tex2d;
	public GUITexture car_texture;
	public GUITexture lock_texture;
	public GUITexture buy_texture;
	public GUITexture next_texture;
	public GUITexture next_texture_dis;
	public GUIText coins;
	public GUIText car_coins;
	public AudioClip Sound;
	public static int total_coins;
	public static bool is_car_unlock;
	
	
	public virtual void Start (){
		// Music state is pushed to the MainMusic object by message, so that object must exist in
		// the scene.
		if (MenuMusic.is_Music_On) GameObject.Find ("MainMusic").SendMessage ("MainMenuMusicOn");
		else GameObject.Find ("MainMusic").SendMessage ("MainMenuMusicOff");
		// Only the next button resets the index, so with a next button present the gallery opens
		// on car 0.
		if (cargallary.Equals (CAR_GALLARY.CAR_NEXT))
		{
			cur_car = 0;
		}
			// cur_car is stored under the scene key, which GallaryLevel reads to choose its
			// texture set.
			PlayerPrefs.SetInt ("scene", cur_car);
			// Car 0 is unlocked on every visit, so one car is always owned.
			PlayerPrefs.SetInt ("car_0", 1);
				if (PlayerPrefs.GetInt ("car_" +  cur_car) == 1) 
				{
					buy_texture.active = false; 
					coins.active = true;
					car_coins.active = false;
					lock_texture.active = false;
				}
				 
	}
	
	public virtual void Update (){		
		if(Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				Application.LoadLevel("MenuScene");
			}
		}
		// The coin count is reread from PlayerPrefs every frame, so a purchase shows at once.
		total_coins = PlayerPrefs.GetInt ("coins");
		coins.text = "" + total_coins;
		if(Input.touchCount > 0)
		{
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Began && car_texture.HitTest(touch.position))
				{	
					if (MenuSound.is_Sound_On) audio.PlayOneShot(Sound,1);
					car_texture.texture = car_tex2d[1];
				}
				// Any ending touch restores the idle texture, but only a touch ending on the
				// button acts.
				if(touch.phase == TouchPhase.Ended)
				{
					
					car_texture.texture = car_tex2d[0];
					if(car_texture.HitTest(touch.position))
						StartCoroutine(buttonAction());
				}
			}
		}
  
    
	}
	
	public virtual void OnMouseEnter()
	{
		// Mouse callbacks are ignored on iPhone and Android, where the touch loop in Update
		// handles presses.
		if (!IsMobile ()) 
		{
			if (MenuSound.is_Sound_On) 
				audio.PlayOneShot(Sound,1);
			car_texture.texture = car_tex2d[1];
		}
	}
	
     public virtual void OnMouseExit () 
	 {
 		if (!IsMobile ())car_texture.texture = car_tex2d[0];
     }
	 
	 public virtual void OnMouseUp()
	{
		if (!IsMobile ()) 
			StartCoroutine(buttonAction());
	}
	 
	 
	 public virtual IEnumerator buttonAction()
	 {
		switch (cargallary)
		{
			case CAR_GALLARY.CAR_NEXT:
				
				// The index stays in 0..car_tex.Length-1, and presses past either end do nothing.
				if (cur_car < car_tex.Length-1) 
				{
					Debug.Log("p1 = "+cur_car);
					cur_car++;
					Debug.Log("p2 = "+cur_car);
					car_gallery.texture = car_tex[cur_car];
					if (PlayerPrefs.GetInt ("car_" + cur_car) == 1)
					{
						is_car_unlock = true;
						// Stepping onto an unlocked car also saves it as the chosen car.
						PlayerPrefs.SetInt("car", cur_car);
						next_texture.active = true;
						next_texture_dis.active = false;
						lock_texture.active = false;
						buy_texture.active = false;
						car_coins.active = false;
					} else
					{
						is_car_unlock = false;
						next_texture.active = false;
						next_texture_dis.active = true;
						lock_texture.active = true;
						buy_texture.active = true;
						car_coins.active = true;
					}
				}
				
	 		break;
			case CAR_GALLARY.CAR_PREV:
				
				if (cur_car > 0) {
					
					cur_car--;
					car_gallery.texture = car_tex[cur_car];
					Debug.Log (""+cur_car);
					if (PlayerPrefs.GetInt ("car_" + cur_car) == 1) {

						is_car_unlock = true;
						next_texture.active = true;
						next_texture_dis.active = false;
						PlayerPrefs.SetInt ("car", cur_car);
						lock_texture.active = false;
						buy_texture.active = false;
						car_coins.active = false;
					} else {

						is_car_unlock = false;
						next_texture.active = false;
						next_texture_dis.active = true;
						lock_texture.active = true;
						buy_texture.active = true;
						car_coins.active = true;
					}
				}
				
			break;
			case CAR_GALLARY.CAR_BUY:
					
				// Cars 1 and 2 cost 10000 coins and car 3 costs 30000, so with 35000 saved, buying
				// car 3 leaves 5000 and sets car_3 to 1. Other indices change nothing, and so does
				// having too few coins, though that case first waits two seconds.
				total_coins = PlayerPrefs.GetInt ("coins");
				if (cur_car == 1) 
				{
					if (total_coins >= 10000) 
					{
						total_coins = total_coins - 10000;
						PlayerPrefs.SetInt ("car_" + cur_car, 1);
							PlayerPrefs.SetInt ("coins", total_coins);
							buy_texture.active = false;
						PlayerPrefs.SetInt ("car", cur_car);
							next_texture.active = true;
							next_texture_dis.active = false;
						lock_texture.active = false;
						car_coins.active = false;
					} else 
					{
						yield return new WaitForSeconds (2);
					}	
				}
				if (cur_car == 2) 
				{
					if (total_coins >= 10000) 
					{
						total_coins = total_coins - 10000;
						PlayerPrefs.SetInt ("car_" + cur_car, 1);
							PlayerPrefs.SetInt ("coins", total_coins);
							PlayerPrefs.SetInt ("car", cur_car);
							buy_texture.active = false;
							next_texture.active = true;
							next_texture_dis.active = false;
						PlayerPrefs.SetInt ("car", cur_car);
						lock_texture.active = false;
						car_coins.active = false;
					} else
					{
						yield return new WaitForSeconds (2);
					}	
				}
			if (cur_car == 3) 
			{
				if (total_coins >= 30000) 
				{
					total_coins = total_coins - 30000;
					PlayerPrefs.SetInt ("car_" + cur_car, 1);
						PlayerPrefs.SetInt ("coins", total_coins);
						PlayerPrefs.SetInt ("car", cur_car);
						next_texture.active = true;
						next_texture_dis.active = false;
						buy_texture.active = false;
						lock_texture.active = false;
						car_coins.active = false;
				} else 
				{
					yield return new WaitForSeconds (2);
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
