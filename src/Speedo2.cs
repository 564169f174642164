/*
 * Awake picks a size tier from the screen resolution once. Each OnGUI then draws the dial at a
 * fixed pixel position and size for that tier, and rotates the needle about the dial's middle. The
 * needle angle comes from CarControl2.speed over topSpeed, interpolated between stopAngle and
 * topSpeedAngle.
 */
using UnityEngine;

public class Speedo2 : MonoBehaviour
{
	public Texture2D dialTex;
	public Texture2D needleTex;
	public Vector2 dialPos;
	private Vector2 centre;
		
	public float topSpeed;
	public float stopAngle;
	public float topSpeedAngle;
	public static float speed;
	
	private Matrix4x4 savedMatrix;
	private float speedFraction;				
	private float needleAngle;
	public CarControl2 car;
	private int tier;
	public virtual  void Awake() {
		// The tiers are tested from largest to smallest, and both width and height must meet a
		// threshold. For example, 1280x720 gives 1, 1024x768 gives 2 and 960x540 gives 3. Screens
		// below 480x320 leave tier at 0, so no case below matches and nothing is drawn.
		if(Screen.width >= 1200 && Screen.height >= 700)
		tier = 1;
		else if(Screen.width >= 1024 && Screen.height >= 600)
		tier = 2;
		else if(Screen.width >= 800 && Screen.height >= 480)
		tier = 3;
		else if(Screen.width >= 480 && Screen.height >= 320)
		tier = 4;
	}
	
	public virtual  void OnGUI()
	{
		// Tiers 1 and 2 draw the dial at full texture size, tier 3 at 0.7 and tier 4 at 0.5. Each
		// tier also uses its own needle scale.
		switch(tier)
		{
			   case 1: dialPos.x = 550;
					    dialPos.y = 600;
						GUI.DrawTexture(new Rect(dialPos.x, dialPos.y, dialTex.width, dialTex.height), dialTex);
						centre = new Vector2(dialPos.x + dialTex.width/2, dialPos.y + dialTex.height/2);
						// The matrix is saved before RotateAroundPivot, so restoring it undoes the
						// rotation for later GUI calls.
						savedMatrix = GUI.matrix; 
		
						// Lerp clamps the fraction, so speeds beyond topSpeed keep the needle at
						// topSpeedAngle.
						speedFraction = CarControl2.speed / topSpeed;
						needleAngle = Mathf.Lerp(stopAngle, topSpeedAngle, speedFraction);
						GUIUtility.RotateAroundPivot(needleAngle, centre );
		
						// then draw the speed needle
						GUI.DrawTexture(new Rect(centre.x, centre.y-needleTex.height*0.4f/2, needleTex.width*0.3f, needleTex.height*0.4f), needleTex);
						GUI.matrix = savedMatrix;

						break;
						  
			   case 2: dialPos.x = 450; 
					   dialPos.y = 450;
					   GUI.DrawTexture(new Rect(dialPos.x, dialPos.y, dialTex.width, dialTex.height), dialTex);
					   centre = new Vector2(dialPos.x + dialTex.width/2, dialPos.y + dialTex.height/2);
					   savedMatrix = GUI.matrix; 
		
					   speedFraction = CarControl2.speed / topSpeed;
					   needleAngle = Mathf.Lerp(stopAngle, topSpeedAngle, speedFraction);
					   GUIUtility.RotateAroundPivot(needleAngle, centre );
		
					    // then draw the speed needle
					   GUI.DrawTexture(new Rect(centre.x, centre.y-needleTex.height*0.4f/2, needleTex.width*0.3f, needleTex.height*0.4f), needleTex);
					   GUI.matrix = savedMatrix;

					    break;
		
		case 3:		   dialPos.x = 350;
					   dialPos.y = 380;
					   GUI.DrawTexture(new Rect(dialPos.x, dialPos.y, dialTex.width*0.7f, dialTex.height*0.7f), dialTex);
					   // The centre uses the scaled size, so the pivot stays in the middle of the
					   // shrunk dial. For example, a 200-pixel dial is drawn 140 wide, and its
					   // centre is at x = 350 + 70 = 420.
					   centre = new Vector2(dialPos.x + dialTex.width*0.7f/2, dialPos.y + (dialTex.height*0.7f/2));
					   savedMatrix = GUI.matrix; 
		
					   speedFraction = CarControl2.speed / topSpeed;
					   needleAngle = Mathf.Lerp(stopAngle, topSpeedAngle, speedFraction);
					   GUIUtility.RotateAroundPivot(needleAngle, centre );
		
					   // then draw the speed needle
					   GUI.DrawTexture(new Rect(centre.x, centre.y-needleTex.height*0.3f/2, needleTex.width*0.25f, needleTex.height*0.3f), needleTex);
					   GUI.matrix = savedMatrix;

					   break;
			
			case 4:
					 dialPos.x = 180;
					 dialPos.y = 250;
					 GUI.DrawTexture(new Rect(dialPos.x, dialPos.y, dialTex.width*0.5f, dialTex.height*0.5f), dialTex);
					 // At half size, a 200-pixel dial is drawn 100 wide, and its centre is at x =
					 // 180 + 50 = 230.
					 centre = new Vector2(dialPos.x + dialTex.width*0.5f/2, dialPos.y + (dialTex.height*0.5f/2));
					 savedMatrix = GUI.matrix; 
		
					 speedFraction = CarControl2.speed / topSpeed;
					 needleAngle = Mathf.Lerp(stopAngle, topSpeedAngle, speedFraction);
					 GUIUtility.RotateAroundPivot(needleAngle, centre );
		
					 // then draw the speed needle
					 GUI.DrawTexture(new Rect(centre.x, centre.y-needleTex.height*0.18f/2, needleTex.width*0.15f, needleTex.height*0.18f), needleTex);
					 GUI.matrix = savedMatrix;
					 break;
		}
		
	}
}
