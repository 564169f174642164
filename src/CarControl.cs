/*
 * Drives a 2D car from keyboard and touch input, tracks fuel, coins and distance, and switches to
 * a game-over camera when the run ends. FixedUpdate works out which way the car faces, whether it
 * is on the ground and whether it has flipped, then applies thrust and caps speed. Update drains
 * the fuel bar using the speed that FixedUpdate stored, and starts Gameover once the car can no
 * longer drive. Gameover sets the static touch_to_start flag, and Update then uses it to reload
 * the first level on the next touch.
 */
using System;

[Serializable]
public class CarControl : UnityEngine.MonoBehaviour
{
	[NonSerialized]
	public static bool touch_to_start;
	
	public UnityEngine.Vector2 force;
	
	public UnityEngine.Transform car;
	
	public int power;
	
	private UnityEngine.Vector3 trigfunction;
	
	public UnityEngine.Transform ccamera;
	
	public UnityEngine.Transform gameovercamera;
	
	private UnityEngine.Vector2 max;
	
	public UnityEngine.Transform fwheel;
	
	public UnityEngine.Transform bwheel;
	
	private float distance;
	
	public UnityEngine.Transform raycast;
	
	public bool isgrounded;
	
	public bool palat;
	
	public UnityEngine.GameObject gameObject;
	
	public int coincounter;
	
	public UnityEngine.GUIText coin;
	
	public UnityEngine.GUITexture guibar;
	
	public UnityEngine.GUITexture speedneedle;
	
	private string text;
	
	private float strpos;
	
	private bool isfuel;
	
	public Speedo speedo;
	
	public int cuestr;
	
	public float speed;
	
	public float totaldistance;
	
	public CarControl() : base()
	{
		strpos = 0.15f;
	}
	
	public virtual void Start()
	{
		// Caps both velocity components at 15; FixedUpdate cuts only values above this, so
		// negative velocities are not limited.
		max.Set(15, 15);
		touch_to_start = false;
		return;
	}
	
	public virtual void FixedUpdate()
	{
		UnityEngine.RaycastHit2D hit = UnityEngine.Physics2D.Raycast(raycast.position, -UnityEngine.Vector2.up);
		// Vertical gap from the ray's hit point to the car, negative while ground is below; when
		// the ray hits nothing the hit point is zero, giving minus the car's height.
		distance = (hit.point.y - base.transform.position.y);
		// The car's local right axis in world space; its x turns negative once the car has rolled
		// past vertical, which marks it as flipped.
		trigfunction = car.TransformDirection(UnityEngine.Vector3.right);
		force.Set(trigfunction.x, trigfunction.y);
		// When x is exactly 0 neither branch runs and palat keeps its previous value.
		if (!(trigfunction.x >= 0))
		{
			palat = true;
		}
		if (!(trigfunction.x <= 0))
		{
			palat = false;
		}
		// Grounded above -1 and not grounded below -20, with the old value kept in between; a gap
		// of -5 after a gap of -0.5 leaves isgrounded true.
		if (!(distance <= (-1)))
		{
			isgrounded = true;
		}
		if (!(distance >= (-20)))
		{
			isgrounded = false;
		}
		if (isgrounded && (!palat))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.W))
			{
				// Thrust follows the body's facing, so on a slope part of it pushes vertically.
				base.rigidbody2D.AddForce(force * power);
			}
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.S))
			{
				base.rigidbody2D.AddForce(force * power * -1);
			}
		}
		UnityEngine.Vector2 velocityX;
		UnityEngine.Vector2 velocityY;
		if (!(base.rigidbody2D.velocity.x <= max.x))
		{
			velocityX = base.rigidbody2D.velocity;
			velocityX.x = max.x;
			base.rigidbody2D.velocity = velocityX;
		}
		if (!(base.rigidbody2D.velocity.y <= max.y))
		{
			velocityY = base.rigidbody2D.velocity;
			velocityY.y = max.y;
			base.rigidbody2D.velocity = velocityY;
		}
		speed = base.rigidbody2D.velocity.x;
		// The distance is signed, so reversing subtracts from it.
		totaldistance += speed * UnityEngine.Time.deltaTime;
		UnityEngine.Debug.Log("speed" + speed);
		// Spins each wheel by ten times the horizontal velocity in degrees per physics step, with
		// the sign flipped so rightward motion gives a negative z turn.
		fwheel.Rotate(0, 0, base.rigidbody2D.velocity.x * (-1) * 10);
		bwheel.Rotate(0, 0, base.rigidbody2D.velocity.x * (-1) * 10);
		return;
	}
	
	public virtual void OnMouseDown()
	{
		gameovercamera.active = false;
		UnityEngine.Application.LoadLevel("lvl1-2");
		return;
	}
	
	public virtual void Update()
	{
		if (UnityEngine.Input.touchCount > 0)
		{
			UnityEngine.Touch[] touches = UnityEngine.Input.touches;
			for (int index = 0; index < touches.Length; index++)
			{
				// Only a touch that begins after Gameover has set the flag restarts; the flag is
				// cleared first so later touches in the same frame do not load again.
				if (touches[index].phase == UnityEngine.TouchPhase.Began && touch_to_start)
				{
					touch_to_start = false;
					gameovercamera.active = false;
					UnityEngine.Application.LoadLevel(0);
				}
			}
		}
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android && UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))
		{
			UnityEngine.Application.Quit();
		}
		if (isgrounded && (!palat))
		{
			// Fuel drains by 0.00005 per frame for each unit of speed in either direction, so at
			// speed 10 the 0.15 bar lasts 300 frames; the bar moves by half its width loss so one
			// end stays put.
			if ((!(strpos < 0.001f)) && (!isfuel))
			{
				if (!(speed <= 0))
				{
					strpos -= 0.00005f * speed;
					cuestr--;
					guibar.transform.localScale = new UnityEngine.Vector3(strpos, 0.052f, 0);
					UnityEngine.Vector3 barPosition = guibar.transform.position;
					barPosition.x = barPosition.x - 0.000025f * speed;
					guibar.transform.position = barPosition;
				}
				else
				{
					strpos -= 0.00005f * (-speed);
					cuestr--;
					guibar.transform.localScale = new UnityEngine.Vector3(strpos, 0.052f, 0);
					UnityEngine.Vector3 barPosition = guibar.transform.position;
					barPosition.x = barPosition.x - 0.000025f * (-speed);
					guibar.transform.position = barPosition;
				}
			}
			else
			{
				// A fuel pickup refills the bar to 0.15 and puts it back at x 0.1.
				if (isfuel)
				{
					strpos = 0.15f;
					guibar.transform.localScale = new UnityEngine.Vector3(strpos, 0.052f, 0);
					UnityEngine.Vector3 barPosition = guibar.transform.position;
					barPosition.x = 0.1f;
					guibar.transform.position = barPosition;
					isfuel = false;
				}
			}
		}
		{
			text = coincounter.ToString();
		}
		coin.text = "Coin: " + text;
		if (isgrounded && (!palat))
		{
			if ((!(strpos < 0.001f)) && (!isfuel))
			{
				// The analog axes add thrust along the facing direction, on top of the W and S
				// keys handled in FixedUpdate.
				base.rigidbody2D.AddForce(force * power * UnityEngine.Input.GetAxis("Horizontal"));
				base.rigidbody2D.AddForce(force * power * UnityEngine.Input.GetAxis("Vertical"));
			}
			else
			{
				// Reached when fuel is below 0.001 or a refill is pending; the outer else covers
				// an airborne or flipped car.
				StartCoroutine_Auto(Gameover());
			}
		}
		else
		{
			StartCoroutine_Auto(Gameover());
		}
		return;
	}
	
	public virtual void CarF()
	{
		if (isgrounded && (!palat))
		{
			if ((!(strpos < 0.001f)) && (!isfuel))
			{
				// factor starts at 0, so the check passes and it becomes 0.4 × 2 = 0.8; each call
				// gives one push along the facing direction.
				float step = 0.4f;
				int count = 1;
				count++;
				float factor = 0;
				if (!(factor >= 30))
				{
					factor = step * count * 1;
				}
				base.rigidbody2D.AddForce(force * power * factor);
			}
		}
		return;
	}
	
	public virtual void CarB()
	{
		if (isgrounded && (!palat))
		{
			if ((!(strpos < 0.001f)) && (!isfuel))
			{
				float step = 0.4f;
				int count = 1;
				count++;
				float factor = 0;
				if (!(factor <= (-30)))
				{
					// Mirrors CarF with the sign flipped: each call pushes with factor -0.8,
					// backwards along the facing direction.
					factor = step * count * (-1);
				}
				base.rigidbody2D.AddForce(force * power * factor);
			}
		}
		return;
	}
	
	public virtual void LateUpdate()
	{
		{
			// The main camera stays six units ahead of the car in x, with y and z left as they
			// are.
			float cameraX = base.transform.position.x + 6;
			{
				UnityEngine.Vector3 cameraPosition = ccamera.transform.position;
				cameraPosition.x = cameraX;
				ccamera.transform.position = cameraPosition;
			}
			{
				// The game-over camera follows this object in x and the car transform in y, so it
				// is centred on the car when Gameover enables it.
				UnityEngine.Vector3 overPosition = gameovercamera.transform.position;
				overPosition.x = base.transform.position.x;
				gameovercamera.transform.position = overPosition;
			}
			{
				UnityEngine.Vector3 overPosition = gameovercamera.transform.position;
				overPosition.y = car.position.y;
				gameovercamera.transform.position = overPosition;
			}
		}
	}
	
	public virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
	{
		// Tags map to coin values, Coin 1, Coin1 5, Coin2 10 and Coin3 20, and the collected
		// object is destroyed.
		if (other.gameObject.tag.Equals("Coin"))
		{
			coincounter++;
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else
		{
			if (other.gameObject.tag.Equals("Coin1"))
			{
				coincounter = coincounter + 5;
				UnityEngine.Object.Destroy(other.gameObject);
			}
			else
			{
				if (other.gameObject.tag.Equals("Coin2"))
				{
					coincounter = coincounter + 10;
					UnityEngine.Object.Destroy(other.gameObject);
				}
				else
				{
					if (other.gameObject.tag.Equals("Coin3"))
					{
						coincounter = coincounter + 20;
						UnityEngine.Object.Destroy(other.gameObject);
					}
				}
			}
		}
		// Checked apart from the coin chain; Update consumes the flag and refills the bar.
		if (other.gameObject.tag.Equals("fuel"))
		{
			isfuel = true;
			UnityEngine.Object.Destroy(other.gameObject);
		}
		return;
	}
	
	public virtual System.Collections.IEnumerator Gameover()
	{
		// Waits two seconds, stops the car, then after 0.2 more seconds shows the game-over camera
		// and arms touch restart.
		yield return new UnityEngine.WaitForSeconds(2f);
		base.rigidbody2D.velocity = force * 0;
		yield return new UnityEngine.WaitForSeconds(0.2f);
		gameovercamera.active = true;
		touch_to_start = true;
	}
	
	public virtual void Main()
	{
	}
}
