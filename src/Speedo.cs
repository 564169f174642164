/*
 * Draws a dial and a rotating needle on a GUI scaled from an 800x480 layout to the current screen.
 * The needle angle is interpolated between stopAngle and topSpeedAngle by CarControl2.speed
 * divided by topSpeed.
 */
using UnityEngine;

public class Speedo : MonoBehaviour
{

	public Texture2D dialTex;
	public Texture2D needleTex;
	public Vector2 dialPos;
	public float topSpeed;
	public float stopAngle;
	public float topSpeedAngle;
	public  float speed;

	private float speedFraction;				
	public CarControl2 car;
	private float native_width = 800;
	private float  native_height = 480;
	
	public virtual  void OnGUI()
	{
		// For example, a 1600-pixel-wide screen gives a ratio of 2, so every rect below is drawn
		// twice as wide.
		float widthRatio = Screen.width / native_width;
		float heightRatio = Screen.height / native_height;
		
		Debug.Log("native_width :" + native_width + "native_height :" + native_height);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(widthRatio, heightRatio, 1));
		// The matrix is saved after scaling, so restoring it removes only the needle rotation.
		Matrix4x4 svMat = GUI.matrix;
		// draw the background for the speedo
		GUI.DrawTexture(new Rect(dialPos.x, dialPos.y, dialTex.width, dialTex.height), dialTex);

		Vector2 centre = new Vector2(dialPos.x + dialTex.width/2, dialPos.y + (dialTex.height/2));
					
		// Mathf.Lerp clamps the fraction to 0..1. With topSpeed 120, a speed of 60 gives 0.5,
		// which is halfway between stopAngle -90 and topSpeedAngle 90, so the angle is 0. Speeds
		// above topSpeed stay at topSpeedAngle.
		speedFraction = CarControl2.speed / topSpeed;
		float needleAngle = Mathf.Lerp(stopAngle, topSpeedAngle, speedFraction);
		GUIUtility.RotateAroundPivot(needleAngle, centre );
		
		// then draw the speed needle
		GUI.DrawTexture(new Rect(centre.x, centre.y-needleTex.height/2, needleTex.width, needleTex.height), needleTex);

		GUI.matrix = svMat;
	}
}
