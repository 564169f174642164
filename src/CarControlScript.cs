/*
 * Drives the car and tracks the run: FixedUpdate turns keyboard input into wheel motors and body
 * torque, while Update integrates horizontal speed into the distance label and shrinks the fuel
 * bar. Both stop acting once the static fuel width drops below 0.005, and both pause while the
 * car's local right axis points leftward in world space.
 */
using UnityEngine;

[System.Serializable]
public class CarControlScript : MonoBehaviour 
{
	public GameObject RightWheel;
	public GameObject LeftWheel;
	public Vector2 force;
	public Transform car;
	public Transform cam;
	static public float h;
	public float speed;
	public float totaldistance;
	public GUITexture guibar;
	static public int cuestr;
	public GUIText distance;
	 private string text;
	 static public int dst;
	 /// <summary>
	 /// Fuel bar width; it is static and refilled in Start each time the scene loads.
	 /// </summary>
	 private static float strpos=  0.12f;
	 private Vector3 trigfunction;
	 public bool palat;
	
	public virtual void Start (){
		strpos = 0.12f;
		PlayerPrefs.GetInt("car_" + GallaryCar.cur_car);
		PlayerPrefs.GetInt("scene_" + GallaryScene.cur_scene);
		PlayerPrefs.GetInt("level_" + GallaryLevel.cur_level);
		// Lowering the centre of mass by 0.2 makes the body harder to tip over.
		var center = rigidbody.centerOfMass;
		center.y = center.y - 0.2f;
		rigidbody.centerOfMass = center;
	}
	
	public virtual void Update (){
		speed = rigidbody.velocity.x;
		if(!(speed >= 0)){
		speed = -speed;
		}
		totaldistance = totaldistance + speed * Time.deltaTime;
		dst = (int)totaldistance;
		text = dst.ToString();
		distance.text = "Distance : "+text;
		if(!(strpos < 0.005f) && !palat)
		{
			if(!(speed <= 0))
			{
				// At speed 10 the width falls by 8e-05 per frame, while the bar moves left by half
				// that amount.
				strpos=strpos-8e-06f*speed;
				cuestr--;
				guibar.transform.localScale = new Vector3(strpos,0.0408f,0);
				float newguibarposx = guibar.transform.position.x - 4e-06f*speed;
				var v3 = guibar.transform.position;
				v3.x = newguibarposx;
				guibar.transform.position = v3;
			}
			else
			{
				strpos=strpos-8e-06f*-speed;
				cuestr--;
				guibar.transform.localScale = new Vector3(strpos,0.0408f,0);
				float newguibarposx = guibar.transform.position.x - 4e-06f*-speed;
				var v3 = guibar.transform.position;
				v3.x = newguibarposx;
				guibar.transform.position = v3;
			}
		}
	}
	
	public virtual void FixedUpdate(){
		trigfunction = car.TransformDirection(Vector3.right);
		force.Set(trigfunction.x, trigfunction.y);
		// An x of exactly zero leaves palat unchanged.
		if(!(trigfunction.x >= 0))
		{
			palat = true;
		}
		if(!(trigfunction.x <= 0))
		{
			palat = false;
		}
		Debug.Log ("trigfunction :" + trigfunction.x);
		if(!palat && !(strpos < 0.005f))
		{
			h = Input.GetAxisRaw("Horizontal");
			JointMotor motor = LeftWheel.hingeJoint.motor;
			motor.force = ((h == 0 ? 0 : 1)*30);
			motor.freeSpin = true;
			motor.targetVelocity = -h*4000;
			LeftWheel.hingeJoint.useMotor = !(h == 0);
			LeftWheel.hingeJoint.motor = motor;
			RightWheel.hingeJoint.useMotor = !(h == 0);
			RightWheel.hingeJoint.motor = motor;
			rigidbody.AddRelativeTorque (0,0,-h*3000);
			
			if(Input.GetButton("Fire1"))
			{
				// Signed tilt in -180..180; the cubed torque keeps its sign, so a tilt of 20
				// degrees gives 8000.
				float relativeAngle = Mathf.DeltaAngle(transform.eulerAngles.z, 0);
				if(!(Mathf.Abs (relativeAngle) <= 10))
				{
					rigidbody.AddTorque(0,0, relativeAngle*relativeAngle*relativeAngle, ForceMode.VelocityChange);
				}
			}
		}
	}
}
