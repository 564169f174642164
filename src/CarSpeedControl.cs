/*
 * Reads touches into two static flags and swaps the pedal texture between its released and pressed
 * frames. A held touch on the right half of the screen sets the forward flag, and one on the left
 * half sets the back flag.
 */
using UnityEngine;

[System.Serializable]
public class CarSpeedControl : MonoBehaviour 
{
	public CarControl2 car;
	public GUITexture padel_guitexture;
	public GUITexture touch_guitexture;
	static public bool istouchF;
	static public bool istouchB;
	public Texture2D[] level_tex2d;

	public virtual void Start (){
		istouchB = false;
		istouchF = false;
	}
	
	public virtual void Awake (){
		istouchB = false;
		istouchF = false;
	}
	
	public virtual void Update () {
		if (Input.touchCount > 0) 
		{
			
			foreach (Touch touch in Input.touches) 
			{
				if(touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
				{
					// A touch exactly at the midpoint sets neither flag, and any touch that is neither
					// stationary nor moving clears both.
					if(!(touch.position.x <= Screen.width/2))
					{
						istouchF = true;
					}
					else if(!(touch.position.x >= Screen.width/2))
					{
						istouchB = true;
					}
				}
				else
				{
					istouchB = false;
					istouchF = false;
				}
				// level_tex2d needs at least two entries: index 1 is the pressed frame and index 0
				// the released one.
				if(touch.phase == TouchPhase.Began && touch_guitexture.HitTest(touch.position))
				{
					padel_guitexture.texture = level_tex2d[1];
				}
				if(touch.phase == TouchPhase.Ended)
				{
					padel_guitexture.texture = level_tex2d[0];
				}
			}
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
