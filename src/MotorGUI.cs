using UnityEngine;

public class MotorGUI : MonoBehaviour
{
	public Texture2D arrow;
	public Texture2D tachoMeter;
	
	public GUISkin GUISkin;
	
	private int gearst;
	
	private float thisAngle;  
	public CarControl2 carScript;
	public Matrix4x4 matrixBackup;
	
	void Start ()
	{
		gearst = 0;
		
		thisAngle = -150;
	}
	
	void Update()
	{
	}
	
	void OnGUI ()
	{
		GUI.skin = GUISkin;
		
		GUI.BeginGroup(new Rect(Screen.width - 260, Screen.height - 260, 800, 600));
		
		GUI.Label (new Rect(16, 16, 250, 250), tachoMeter);
		
		// Create a matrix backup to save our rotation settings.
		Matrix4x4 backupMatrix = GUI.matrix;
		
		Vector2 centreRef = new Vector2(141, 141);
		
		// Transform our rotation settings.
		GUIUtility.RotateAroundPivot (thisAngle, centreRef);
		
		Rect displayArrow = new Rect(16, 16, 250, 250);
		
		// Draw our element.
		GUI.DrawTexture (displayArrow, arrow);
		
		// Restore our matrix ready for the next frame.
		GUI.matrix = backupMatrix;
		
		// Close our group.
		GUI.EndGroup();
	}
}
