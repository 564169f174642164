using UnityEngine;
using UnityScript.Lang;


public class GameOverSumary : MonoBehaviour {
	
	public float originalWidth  = 640;  // define here the original resolution
	public float originalHeight = 400; // you used to create the GUI contents 
	private Vector3 scale;
	public GUIStyle style;
	public CarControl2 car;
	
	void Start() 
	{
		style.normal.textColor = Color.black;
		style.fontSize = 25;
	
	}

	void Update()
	{		
	originalWidth =  Screen.width;
	originalHeight = Screen.height;	

	if(MyGUIAlpha >= 1) MyGUIAlpha = 0;
		else MyGUIAlpha += 0.08f;	
	
	}
	
	public float MyGUIAlpha = 0f;
	
	public int myVar;
	
	void OnGUI () {
		
		 
	
	scale.x = Screen.width/originalWidth; // calculate hor scale
    scale.y =  Screen.height/originalHeight; // this is the scale to maintain 
    scale.z = 1;
    var svMat = GUI.matrix; // save current matrix
    // substitute matrix - only scale is altered from standard
    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
    myVar = UnityBuiltins.parseInt(CarControl2.distancecounter);
	GUI.Label (new Rect (Screen.width-300, 50, 230, 50),"Game Over Sumary",style);
	GUI.Label (new Rect (Screen.width-300, 90, 230, 50),"Distance : "+myVar+"m",style);
	GUI.Label (new Rect (Screen.width-300, 130, 230, 50),"Coins : "+CarControl2.coincounter,style);
	GUI.Label (new Rect (Screen.width-300, 180, 230, 50),"Touch to Start",style);
		
		
	GUI.matrix = svMat; // restore matrix	
	}
}
