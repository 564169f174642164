/*
 * Escape toggles a quit screen: while Quit is true, scenemenu is hidden and OnGUI draws Bg and
 * quitmenu over the whole screen with two buttons styled by yes and no. Yes shows scenemenu again
 * and quits the application. No shows scenemenu, sets mainSceen and closes the quit screen.
 */
using UnityEngine;

public class exitmenu : MonoBehaviour 
{
	
	public bool Quit = false;
	public bool mainSceen = false;
	public Texture quitmenu;
	public Texture Bg;
	public GUIStyle yes;
	public GUIStyle no;
	public GameObject scenemenu;
	
	public virtual void  Start()
	{
		
	}
	
	 public virtual void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
				
			if(Quit)
			{
				Quit = false;
				scenemenu.active = true;
			}
			else if(!Quit)
			{
				Quit = true;
				scenemenu.active = false;
			}
		}
	}
	
	public virtual  void OnGUI()
	{
		if(Quit)
		{	
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Bg);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), quitmenu);
			// The yes button sits at 28% of the width and 60% of the height, and is 15% by 11% of
			// the screen.
			if(GUI.Button(new Rect (Screen.width*0.48f-Screen.width*0.2f, Screen.height*0.7f-Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.11f), string.Empty, yes))
			{
				scenemenu.active = true;
				// Application.Quit has no effect in the Unity editor.
				Application.Quit();
			}	
			// The no button uses the same size and height as yes, at 58% of the width.
			if(GUI.Button (new Rect (Screen.width*0.68f-Screen.width*0.1f, Screen.height*0.7f-Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.11f), string.Empty, no))
			{
				scenemenu.active = true;
				mainSceen = true;
				Quit = false;
			}
		}
	}
}
