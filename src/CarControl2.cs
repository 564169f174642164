/*
 * Runs a 3D car on hinge-jointed wheels through a timed level: it reads keyboard or touch input,
 * drives both wheel motors, drains and refills a fuel bar, collects coins and ends the run at the
 * finish or on hazards. Much of its state is static so other scripts can share it, with
 * CarSpeedControl's touch flags coming in and speed, timers and the coin count readable from
 * outside. The trigger and collision handlers start either LevelComplete or GameOver, and
 * is_gameover lets only one ending run. Both endings fill the summary texts, add this run's coins
 * to the stored total and freeze time. Start undoes that freeze, because timeScale persists across
 * scene loads.
 */
using System;

[Serializable]
public class CarControl2 : UnityEngine.MonoBehaviour
{
	[NonSerialized]
	public static float h;
	
	[NonSerialized]
	public static int cuestr;
	
	[NonSerialized]
	public static int coincounter;
	
	[NonSerialized]
	public static float i;
	
	[NonSerialized]
	public static float speed;
	
	private float strpos;
	
	[NonSerialized]
	public static float vel;
	
	public UnityEngine.Transform car;
	
	public UnityEngine.Transform ccamera;
	
	public UnityEngine.GameObject RightWheel;
	
	public UnityEngine.GameObject LeftWheel;
	
	private int dst;
	
	private int cur_car;
	
	private int currentlevel;
	
	private int total_coins;
	
	private int b_time;
	
	public int Total;
	
	[NonSerialized]
	public static float distancecounter;
	
	[NonSerialized]
	public static float curtime;
	
	[NonSerialized]
	public static float besttime;
	
	[NonSerialized]
	public static float speedbooster;
	
	public UnityEngine.GameObject lvlcomplete_menu;
	
	public UnityEngine.GameObject gameover_menu;
	
	public UnityEngine.GameObject pause_menu;
	
	public UnityEngine.GameObject gamesummary;
	
	public UnityEngine.Vector2 force;
	
	private UnityEngine.Vector3 trigfunction;
	
	public UnityEngine.GUIText lvlcoins;
	
	public UnityEngine.GUIText lvlcurrenttime;
	
	public UnityEngine.GUIText lvlbesttime;
	
	public UnityEngine.GUIText lvltotalcoins;
	
	public UnityEngine.GUIText lvlcurrenttime1;
	
	public UnityEngine.GUIText lvlbesttime1;
	
	public UnityEngine.GUITexture guibar;
	
	public UnityEngine.GUITexture pause_texture;
	
	private string text;
	
	private string text1;
	
	private string texttime;
	
	private bool isfuel;
	
	private bool is_gameover;
	
	[NonSerialized]
	public static bool palat;
	
	[NonSerialized]
	public static bool is_besttime;
	
	public bool lvlcomplete;
	
	[NonSerialized]
	public static bool timestart;
	
	private bool is_lvlcomplete;
	
	public UnityEngine.AudioClip Coins_Sound;
	
	public UnityEngine.AudioClip Speedbooster_Sound;
	
	public float rollspeed;
	
	[NonSerialized]
	public static bool IsGrounded;
	
	public CarControl2() : base()
	{
		strpos = 0.12f;
		rollspeed = 0.01f;
	}
	
	public virtual void Start()
	{
		speedbooster = 1;
		coincounter = 0;
		distancecounter = 0;
		UnityEngine.Time.timeScale = 1;
		h = 0;
		is_besttime = false;
		timestart = false;
		is_lvlcomplete = false;
		is_gameover = false;
		// Lowers the centre of mass by one unit so the car is harder to tip.
		UnityEngine.Vector3 centerOfMass = base.rigidbody.centerOfMass;
		centerOfMass.y = centerOfMass.y - 1;
		base.rigidbody.centerOfMass = centerOfMass;
		vel = 10;
		curtime = 0;
		UnityEngine.Debug.Log("Car_" + GallaryCar.cur_car + "Scene_" + GallaryScene.cur_scene + "level_" + GallaryLevel.cur_level);
		// Best time in whole seconds, keyed by level and scene; it is 0 when nothing is stored
		// yet.
		b_time = UnityEngine.PlayerPrefs.GetInt("besttime_" + GallaryLevel.cur_level + "_" + GallaryScene.cur_scene);
		// Shown as mm:ss, so 75.4 seconds gives 01:15.
		texttime = string.Format("{0:00}:{1:00}", (int)(curtime / 60), (int)(curtime % 60));
		{
			lvlcurrenttime.text = texttime;
		}
		texttime = string.Format("{0:00}:{1:00}", (int)(b_time / 60f), (int)(b_time % 60f));
		{
			lvlbesttime.text = texttime;
		}
		lvlcomplete = false;
		if (MenuMusic.is_Music_On)
		{
			UnityEngine.GameObject.Find("GameMusic").SendMessage("GameMusicOn");
		}
		else
		{
			UnityEngine.GameObject.Find("GameMusic").SendMessage("GameMusicOff");
		}
		return;
	}
	
	public virtual void FixedUpdate()
	{
		trigfunction = car.TransformDirection(UnityEngine.Vector3.right);
		force.Set(trigfunction.x, trigfunction.y);
		if (!(trigfunction.x >= 0))
		{
			palat = true;
		}
		if (!(trigfunction.x <= 0))
		{
			palat = false;
		}
		if (lvlcomplete)
		{
			h = 0;
			speed = 0;
		}
		UnityEngine.Vector3 up;
		up = base.transform.TransformDirection(UnityEngine.Vector3.up);
		// The ray goes one unit along the car's own up axis, so it meets ground only when the car
		// is upside down; together with palat this ends the run.
		if (UnityEngine.Physics.Raycast(base.transform.position, up, 1))
		{
			IsGrounded = true;
		}
		else
		{
			IsGrounded = false;
		}
		if (IsGrounded && palat)
		{
			AdsManager.ShowAdmobInterstitial();
			if (!is_gameover)
			{
				StartCoroutine_Auto(GameOver());
				is_gameover = true;
			}
			UnityEngine.Debug.Log("GameOver");
		}
		if (!IsMobile())
		{
			// With no input, speedbooster falls back to 2 after h has already used the old value,
			// so a pickup boost lasts only while a key is held.
			h = UnityEngine.Input.GetAxisRaw("Horizontal") * speedbooster;
			if (h == 0)
			{
				speedbooster = 2;
			}
			if (UnityEngine.Input.GetButton("Fire1"))
			{
				// Signed tilt from upright in degrees; beyond 10 degrees a torque of the angle
				// cubed swings the car back, so 20 degrees gives 8000 as a velocity change.
				float angle = UnityEngine.Mathf.DeltaAngle(base.transform.eulerAngles.z, 0);
				if (!(UnityEngine.Mathf.Abs(angle) <= 10))
				{
					base.rigidbody.AddTorque(0, 0, angle * angle * angle, UnityEngine.ForceMode.VelocityChange);
				}
			}
		}
		else
		{
			// On phones the on-screen forward and back flags replace the axis, and forward wins if
			// both are set.
			if (CarSpeedControl.istouchF)
			{
				h = 1 * speedbooster;
			}
			else
			{
				if (CarSpeedControl.istouchB)
				{
					h = -1 * speedbooster;
				}
				else
				{
					h = 0;
					if (h == 0)
					{
						speedbooster = 2;
					}
				}
			}
		}
		UnityEngine.JointMotor motor;
		// The motor is copied from the left wheel, its force raised by 0.5 on every physics step,
		// and the same settings written to both wheels.
		motor = LeftWheel.hingeJoint.motor;
		motor.force = motor.force + 0.5f;
		motor.freeSpin = false;
		if (!(vel >= 3))
		{
			vel = vel + vel * UnityEngine.Time.deltaTime;
		}
		// Target wheel speed is -1000 per unit of input, so h of 2 gives -2000; with no input the
		// motor is switched off and the wheels roll freely.
		motor.targetVelocity = -h * 1000;
		LeftWheel.hingeJoint.useMotor = (h != 0);
		LeftWheel.hingeJoint.motor = motor;
		RightWheel.hingeJoint.useMotor = (h != 0);
		RightWheel.hingeJoint.motor = motor;
		// Adds a body torque of -1000 per unit of input on top of the wheel drive.
		base.rigidbody.AddRelativeTorque(0, 0, -h * 1000);
	}
	
	public virtual void Update()
	{
		// Speed is the absolute horizontal velocity, so distancecounter grows in either direction.
		speed = base.rigidbody.velocity.x;
		if (!(speed >= 0))
		{
			speed = (-speed);
		}
		distancecounter += speed * UnityEngine.Time.deltaTime;
		if (timestart)
		{
			// curtime runs only between the start trigger and the finish trigger.
			curtime += UnityEngine.Time.deltaTime;
			texttime = string.Format("{0:00}:{1:00}", (int)(curtime / 60), (int)(curtime % 60));
			lvlcurrenttime.text = texttime;
		}
		{
			text = coincounter.ToString();
		}
		lvlcoins.text = text;
		if ((!(strpos < 0.001f)) && (!isfuel))
		{
			// vel mirrors speed, which is never negative, so the else branch runs only at zero
			// speed and then drains nothing.
			vel = speed;
			if (!(vel <= 0))
			{
				// The drain is 0.000005 per frame per unit of speed, so at speed 20 the full 0.12
				// bar empties in 1200 frames; the bar shifts by half the width lost.
				strpos -= 0.000005f * vel;
				cuestr--;
				guibar.transform.localScale = new UnityEngine.Vector3(strpos, 0.04f, 0);
				UnityEngine.Vector3 barPosition = guibar.transform.position;
				barPosition.x = barPosition.x - 0.0000025f * vel;
				guibar.transform.position = barPosition;
			}
			else
			{
				strpos -= 0.000005f * (-vel);
				cuestr--;
				guibar.transform.localScale = new UnityEngine.Vector3(strpos, 0.04f, 0);
				UnityEngine.Vector3 barPosition = guibar.transform.position;
				barPosition.x = barPosition.x - 0.0000025f * (-vel);
				guibar.transform.position = barPosition;
			}
		}
		else
		{
			// An empty bar stays empty until a fuel pickup sets isfuel, which refills it to 0.12.
			if (isfuel)
			{
				strpos = 0.12f;
				guibar.transform.localScale = new UnityEngine.Vector3(strpos, 0.04f, 0);
				UnityEngine.Vector3 barPosition = guibar.transform.position;
				barPosition.x = 0.12f;
				guibar.transform.position = barPosition;
				isfuel = false;
			}
		}
		return;
	}
	
	public virtual void LateUpdate()
	{
		{
			// The camera is kept five units ahead of the car, in x only.
			float cameraX = base.transform.position.x + 5;
			{
				UnityEngine.Vector3 cameraPosition = ccamera.transform.position;
				cameraPosition.x = cameraX;
				ccamera.transform.position = cameraPosition;
			}
		}
	}
	
	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		// Coin tags add 1, 5, 10 or 20, play the coin sound when sound is on and destroy the
		// pickup; finish and start are checked only when no coin tag matched.
		if (other.gameObject.tag.Equals("Coin"))
		{
			coincounter++;
			if (MenuSound.is_Sound_On)
			{
				base.audio.PlayOneShot(Coins_Sound);
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else
		{
			if (other.gameObject.tag.Equals("Coin5"))
			{
				coincounter = coincounter + 5;
				if (MenuSound.is_Sound_On)
				{
					base.audio.PlayOneShot(Coins_Sound);
				}
				UnityEngine.Object.Destroy(other.gameObject);
			}
			else
			{
				if (other.gameObject.tag.Equals("Coin10"))
				{
					coincounter = coincounter + 10;
					if (MenuSound.is_Sound_On)
					{
						base.audio.PlayOneShot(Coins_Sound);
					}
					UnityEngine.Object.Destroy(other.gameObject);
				}
				else
				{
					if (other.gameObject.tag.Equals("Coin20"))
					{
						coincounter = coincounter + 20;
						if (MenuSound.is_Sound_On)
						{
							base.audio.PlayOneShot(Coins_Sound);
						}
						UnityEngine.Object.Destroy(other.gameObject);
					}
					else
					{
						// The finish counts only while no ending is under way; it stops the timer
						// and starts LevelComplete.
						if (other.gameObject.tag.Equals("finish") && !is_gameover)
						{
							AdsManager.ShowAdmobInterstitial();
							lvlcomplete = true;
							is_gameover = true;
							StartCoroutine_Auto(LevelComplete());
							timestart = false;
							UnityEngine.Debug.Log("finish");
						}
						else
						{
							if (other.gameObject.tag.Equals("start"))
							{
								timestart = true;
								UnityEngine.Debug.Log("start");
							}
						}
					}
				}
			}
		}
		// is_gameover lets each hazard start GameOver at most once per run, but the log line runs
		// on every hit.
		if (other.gameObject.tag.Equals("gameover"))
		{
			if (!is_gameover)
			{
				StartCoroutine_Auto(GameOver());
				is_gameover = true;
			}
			UnityEngine.Debug.Log("GameOver gfdf");
		}
		// The booster rises by 0.5 only while it is below 3, so from 2 it reaches 3 after two
		// pickups.
		if (other.gameObject.tag.Equals("fuel"))
		{
			if (!(speedbooster >= 3))
			{
				speedbooster = speedbooster + 0.5f;
			}
			if (MenuSound.is_Sound_On)
			{
				base.audio.PlayOneShot(Speedbooster_Sound);
			}
			isfuel = true;
			UnityEngine.Object.Destroy(other.gameObject);
		}
		if (other.gameObject.tag.Equals("jamp"))
		{
			if (!is_gameover)
			{
				StartCoroutine_Auto(GameOver());
				is_gameover = true;
			}
			UnityEngine.Debug.Log("jamp");
		}
		if (other.gameObject.tag.Equals("ring"))
		{
			if (!is_gameover)
			{
				StartCoroutine_Auto(GameOver());
				is_gameover = true;
			}
			UnityEngine.Debug.Log("ring");
		}
		if (other.gameObject.tag.Equals("brigde"))
		{
			if (!is_gameover)
			{
				StartCoroutine_Auto(GameOver());
				is_gameover = true;
			}
			UnityEngine.Debug.Log("brigde");
		}
		// Matched by object name rather than by tag.
		if (other.collider.gameObject.name.Equals("2_1Track"))
		{
			if (!is_gameover)
			{
				StartCoroutine_Auto(GameOver());
				is_gameover = true;
			}
			UnityEngine.Debug.Log("track");
		}
		return;
	}
	
	public virtual void OnCollisionEnter(UnityEngine.Collision theCollision)
	{
		// Solid contact with a coin adds only 1 and plays no sound.
		if (theCollision.gameObject.tag.Equals("Coin"))
		{
			coincounter++;
			UnityEngine.Object.Destroy(theCollision.gameObject);
		}
		if (theCollision.collider.gameObject.name.Equals("2_1Track"))
		{
			if (!is_gameover)
			{
				StartCoroutine_Auto(GameOver());
				is_gameover = true;
			}
			UnityEngine.Debug.Log("track");
		}
		return;
	}
	
	public virtual System.Collections.IEnumerator LevelComplete()
	{
		lvlcomplete = true;
		UnityEngine.GameObject.Find("GameMusic").SendMessage("GameMusicOff");
		speed = 0;
		h = 0;
		// Adds this run's coins to the stored total; GameOver does the same, and is_gameover keeps
		// both endings from running in one run.
		total_coins = UnityEngine.PlayerPrefs.GetInt("coins");
		total_coins = total_coins + coincounter;
		UnityEngine.PlayerPrefs.SetInt("coins", total_coins);
		is_lvlcomplete = true;
		{
			text = coincounter.ToString();
		}
		{
			lvltotalcoins.text = lvlcoins.text;
		}
		texttime = string.Format("{0:00}:{1:00}", (int)(curtime / 60), (int)(curtime % 60));
		{
			lvlcurrenttime1.text = texttime;
		}
		// The summary shows the best time as it stood before this run.
		b_time = UnityEngine.PlayerPrefs.GetInt("besttime_" + GallaryLevel.cur_level + "_" + GallaryScene.cur_scene);
		texttime = string.Format("{0:00}:{1:00}", (int)(b_time / 60f), (int)(b_time % 60f));
		{
			lvlbesttime1.text = texttime;
		}
		texttime = string.Format("{0:00}:{1:00}", (int)(b_time / 60f), (int)(b_time % 60f));
		{
			lvlbesttime.text = texttime;
		}
		b_time = UnityEngine.PlayerPrefs.GetInt("besttime_" + GallaryLevel.cur_level + "_" + GallaryScene.cur_scene);
		// A stored 0 means there is no record yet; otherwise the new time is kept only if it is
		// lower, and it is stored in whole seconds, so 84.9 saves 84.
		if (b_time == 0 || !(curtime >= b_time))
		{
			UnityEngine.PlayerPrefs.SetInt("besttime_" + GallaryLevel.cur_level + "_" + GallaryScene.cur_scene, (int)curtime);
		}
		UnityEngine.Debug.Log("besttime_" + GallaryLevel.cur_level + "_" + GallaryScene.cur_scene);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		// Writes a level1_ or level2_ flag for this level when the matching scene_ flag is set and
		// the stored scene equals that index.
		if (UnityEngine.PlayerPrefs.GetInt("scene_0") == 1 && UnityEngine.PlayerPrefs.GetInt("scene") == 0)
		{
			UnityEngine.Debug.Log("scene_0");
			UnityEngine.Debug.Log("level1_" + GallaryLevel.cur_level);
			UnityEngine.PlayerPrefs.SetInt("level1_" + GallaryLevel.cur_level, 1);
		}
		if (UnityEngine.PlayerPrefs.GetInt("scene_1") == 1 && UnityEngine.PlayerPrefs.GetInt("scene") == 1)
		{
			UnityEngine.Debug.Log("level2_" + GallaryLevel.cur_level);
			UnityEngine.PlayerPrefs.SetInt("level2_" + GallaryLevel.cur_level, 1);
		}
		currentlevel = UnityEngine.PlayerPrefs.GetInt("level_" + GallaryLevel.cur_level);
		lvlcomplete_menu.SetActiveRecursively(true);
		gamesummary.active = true;
		pause_texture.active = false;
		// WaitForSeconds runs on scaled time, so the waits must come before timeScale is set to 0.
		yield return new UnityEngine.WaitForSeconds(0.5f);
		UnityEngine.Time.timeScale = 0;
		if (MenuMusic.is_Music_On)
		{
			UnityEngine.GameObject.Find("GameMusic").SendMessage("GameMusicOn");
		}
		else
		{
			UnityEngine.GameObject.Find("GameMusic").SendMessage("GameMusicOff");
		}
        UnityEngine.GameObject startapp = new UnityEngine.GameObject("StartApp ad");
		startapp.AddComponent("HelloLB");
	}
	
	public virtual System.Collections.IEnumerator GameOver()
	{
		speed = 0;
		h = 0;
		// Waits half a second of scaled time before the freeze, so physics keeps moving the car
		// briefly.
		yield return new UnityEngine.WaitForSeconds(0.5f);
		UnityEngine.GameObject.Find("GameMusic").SendMessage("GameMusicOff");
		{
			lvltotalcoins.text = lvlcoins.text;
		}
		texttime = string.Format("{0:00}:{1:00}", (int)(curtime / 60), (int)(curtime % 60));
		{
			lvlcurrenttime1.text = lvlcurrenttime.text;
		}
		{
			lvltotalcoins.text = lvlcoins.text;
		}
		// b_time here is the value read in Start, so the summary shows the best time as it was
		// when the level began.
		texttime = string.Format("{0:00}:{1:00}", (int)(b_time / 60f), (int)(b_time % 60f));
		{
			lvlbesttime1.text = texttime;
		}
		texttime = string.Format("{0:00}:{1:00}", (int)(b_time / 60f), (int)(b_time % 60f));
		{
			lvlbesttime.text = texttime;
		}
		gameover_menu.SetActiveRecursively(true);
		gamesummary.active = true;
		pause_texture.active = false;
		// Freezes the game; this script's Start sets it back to 1 when a scene loads again.
		UnityEngine.Time.timeScale = 0;
		total_coins = UnityEngine.PlayerPrefs.GetInt("coins");
		total_coins = total_coins + coincounter;
		UnityEngine.PlayerPrefs.SetInt("coins", total_coins);
		if (MenuMusic.is_Music_On)
		{
			UnityEngine.GameObject.Find("GameMusic").SendMessage("GameMusicOn");
		}
		else
		{
			UnityEngine.GameObject.Find("GameMusic").SendMessage("GameMusicOff");
		}
        UnityEngine.GameObject startapp = new UnityEngine.GameObject("LeadBolt ad");
		startapp.AddComponent("HelloLB");
	}
	
	public virtual bool IsMobile()
	{
		// True on iPhone or Android players; FixedUpdate uses it to choose the touch flags over
		// the keyboard axis.
		bool mobile = UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer;
		if (!mobile)
		{
			mobile = (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android);
		}
		return mobile;
	}
	
	public virtual void Main()
	{
	}
}
