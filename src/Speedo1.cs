/*
 * Draws a 100x100 dial left of the horizontal centre of the screen, at 78% of its height, with a
 * needle rotated by CarControl2.speed over topSpeed. Start and Update copy the current screen size
 * into originalWidth and originalHeight before every OnGUI.
 */
using UnityEngine;

public class Speedo1 : MonoBehaviour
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
	public int originalWidth = 800;
	public int originalHeight = 480;
	public static Vector3 scale;
	
	public  virtual void Start() {
		originalWidth = Screen.width;
		originalHeight = Screen.height;
	}
	
	public  virtual void Update() {	
		originalWidth = Screen.width;
		originalHeight = Screen.height;
		
	}

	public virtual  void OnGUI()
	{
		// These are integer divisions of the screen size by the values just copied from it, so
		// each scale is 1 while the screen size is unchanged.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		savedMatrix = GUI.matrix; 
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		// On an 800x480 screen the dial's corner is at x = 1 + 400 - 100 = 301 and y = 1 + 374.4 =
		// 375.4.
		GUI.DrawTexture(new Rect(scale.x + originalWidth/2 - 100, scale.y + originalHeight*0.78f , 100, 100), dialTex);
		// This is the dial's middle: for 800x480 it is (351, 425.4), which is 50 pixels right of
		// and below the corner at (301, 375.4).
		centre = new Vector2(scale.x + originalWidth/2-50, scale.y + originalHeight*0.78f + 50);
		
		speedFraction = CarControl2.speed / topSpeed;
		needleAngle = Mathf.Lerp(stopAngle, topSpeedAngle, speedFraction);
		GUIUtility.RotateAroundPivot(needleAngle, centre );
		
		// then draw the speed needle
		GUI.DrawTexture(new Rect(centre.x, centre.y-needleTex.height/2, needleTex.width*0.3f, needleTex.height*0.5f), needleTex);

		// Restoring the matrix saved before scaling removes both the scale and the needle rotation
		// for later GUI calls.
		GUI.matrix = savedMatrix;
	}
}
