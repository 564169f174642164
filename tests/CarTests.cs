using UnityEngine;
using Xunit;

public class CarTests : Host
{
	// The 2D car half a unit above a long ground; a ray from its raycast point finds the ground.
	static CarControl Car2D()
	{
		GameObject body = new GameObject("car");
		body.transform.position = new Vector3(0, 0.5f, 0);
		body.AddComponent<Rigidbody2D>();
		CarControl car = body.AddComponent<CarControl>();
		// Component.gameObject has no setter, so this assignment is to a settable gameObject
		// member that CarControl declares itself; it gets the object that holds it.
		car.gameObject = body;
		car.car = car.raycast = car.transform;
		car.power = 100;
		car.ccamera = new GameObject("camera").transform;
		car.gameovercamera = new GameObject("game over camera").transform;
		// Setting a component's active sets its object's, so the game-over camera's object starts
		// off and the tests can see it come on.
		car.gameovercamera.active = false;
		car.fwheel = new GameObject("front wheel").transform;
		car.bwheel = new GameObject("back wheel").transform;
		car.coin = Add<GUIText>("coins");
		car.guibar = Add<GUITexture>("fuel bar");
		Collider2D ground = Add<Collider2D>("ground");
		// A box is sized by localScale, so the ground spans x -5000 to 5000 and y -1 to 0; the car
		// at y 0.5 sits half a unit above its top.
		ground.transform.position = new Vector3(0, -0.5f, 0);
		ground.transform.localScale = new Vector3(10000, 1, 1);
		return car;
	}

	static Collider2D Thing(string tag)
	{
		Collider2D thing = Add<Collider2D>(tag);
		thing.gameObject.tag = tag;
		return thing;
	}

	[Fact]
	public void The2DCarDrivesCollectsAndRefuelsUntilItFlipsThenATouchRestarts()
	{
		CarControl car = Car2D();
		Input.held.Add(KeyCode.W);
		Frames(5);
		Assert.True(car.isgrounded);
		Assert.Equal(10, car.rigidbody2D.velocity.x, 3);
		Frames(10);
		Assert.Equal(15, car.rigidbody2D.velocity.x);
		Assert.True(car.guibar.transform.localScale.x < 0.15f);
		// Each tag gets its own object, sent as the collider of a trigger; the frame after runs
		// before the coin text and fuel bar are read.
		foreach (string tag in new[] { "Coin", "Coin1", "Coin2", "Coin3", "fuel" }) car.gameObject.SendMessage("OnTriggerEnter2D", Thing(tag));
		Engine.Frame(0.02f);
		Assert.Equal("Coin: 36", car.coin.text);
		Assert.Null(GameObject.Find("Coin3"));
		Assert.Equal(0.15f, car.guibar.transform.localScale.x);
		car.transform.eulerAngles = new Vector3(0, 0, 180);
		Frames(4, 1);
		Assert.True(car.gameovercamera.active && CarControl.touch_to_start);
		TouchFrame(TouchPhase.Began);
		Assert.Equal(0, Application.loadedLevel);
		car.OnMouseDown();
		Assert.Equal("lvl1-2", Application.loadedLevelName);
		Application.platform = RuntimePlatform.Android;
		// Frame clears the up set at its end, so Escape counts as released for this one frame
		// only.
		Input.up.Add(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.Contains("Quit", log.ToString());
	}

	[Theory]
	[InlineData("fuel runs out")]
	[InlineData("ground left")]
	public void The2DCarsRunEndsWhenFuelRunsOutOrItLeavesTheGround(string cause)
	{
		CarControl car = Car2D();
		// The ground's top drops to y -29.5, thirty units below the car.
		if (cause == "ground left") GameObject.Find("ground").transform.position = new Vector3(0, -30, 0);
		else
		{
			Input.held.Add(KeyCode.W);
			Frames(220);
			Assert.False(car.gameovercamera.active);
			Input.held.Clear();
		}
		Frames(4, 1);
		Assert.True(car.gameovercamera.active);
	}

	[Fact]
	public void SimpleDriveTurnsTheAxisIntoMotorsShowsTheDistanceAndBurnsFuel()
	{
		CarControlScript Build()
		{
			CarControlScript built = Add<CarControlScript>("car");
			built.gameObject.AddComponent<Rigidbody>();
			built.car = built.transform;
			built.LeftWheel = Add<HingeJoint>("left wheel").gameObject;
			built.RightWheel = Add<HingeJoint>("right wheel").gameObject;
			built.guibar = Add<GUITexture>("fuel bar");
			built.distance = Add<GUIText>("distance");
			return built;
		}
		CarControlScript car = Build();
		// The first car runs one frame at a velocity of 1e5 and is then dropped with the scene;
		// only the second car is checked.
		car.rigidbody.velocity = new Vector3(1e5f, 0, 0);
		Engine.Frame(0.25f);
		Engine.Clear();
		car = Build();
		Input.axes["Horizontal"] = 1;
		car.transform.eulerAngles = new Vector3(0, 0, 180);
		Engine.Frame(0.25f);
		Assert.False(car.RightWheel.hingeJoint.useMotor);
		car.transform.eulerAngles = new Vector3(0, 0, 20);
		Input.buttons.Add("Fire1");
		car.rigidbody.velocity = new Vector3(-10, 0, 0);
		Frames(4, 0.25f);
		JointMotor motor = car.RightWheel.hingeJoint.motor;
		Assert.True(car.LeftWheel.hingeJoint.useMotor);
		Assert.Equal((-4000, 30), (motor.targetVelocity, motor.force));
		// AddTorque here scales a Force torque by deltaTime and adds a VelocityChange as given.
		// The expected z, 4 × (-3000 × 0.25 − 8000) = -35000, equals four frames that each add
		// -750 and -8000.
		Assert.Equal(4 * (-3000 * 0.25f - 8000), car.rigidbody.angularVelocity.z, 1);
		Assert.Equal("Distance : 10", car.distance.text);
		Assert.True(car.guibar.transform.localScale.x < 0.12f);
	}

	[Fact]
	public void PushingMovesALooseBodySidewaysAtTheCappedSpeed()
	{
		GameObject player = new GameObject("player");
		PlatformerController controller = player.AddComponent<PlatformerController>();
		controller.movement.walkSpeed = 4;
		controller.speed = 6;
		player.AddComponent<PlatformerPushBodies>();
		// One frame first, so the pusher gets its Awake and Start before the hit arrives.
		Engine.Frame(0.02f);
		Rigidbody body = Add<Rigidbody>("crate");
		ControllerColliderHit hit = new ControllerColliderHit { collider = body.gameObject.AddComponent<Collider>(), moveDirection = new Vector3(1, -0.2f, 0.5f) };
		player.SendMessage("OnControllerColliderHit", hit);
		// The expected (2, 0, 1) is the hit's direction with y dropped, (1, 0, 0.5), times 2.
		Assert.Equal(new Vector3(2, 0, 1), body.velocity);
	}

	[Fact]
	public void PushingLeavesKinematicOtherLayerAndLandedOnBodiesAlone()
	{
		GameObject player = new GameObject("player");
		PlatformerController controller = player.AddComponent<PlatformerController>();
		controller.speed = controller.movement.walkSpeed = 1;
		PlatformerPushBodies pusher = player.AddComponent<PlatformerPushBodies>();
		// 1 << 3 is 8, a mask holding layer 3 only, so the push on layer 4 is left alone.
		pusher.pushLayers = 1 << 3;
		Engine.Frame(0.02f);
		Rigidbody body = Add<Rigidbody>("crate");
		ControllerColliderHit hit = new ControllerColliderHit { collider = body.gameObject.AddComponent<Collider>(), moveDirection = new Vector3(1, -0.5f, 0) };
		void Push(float down, int layer, bool kinematic)
		{
			hit.moveDirection.y = down;
			body.gameObject.layer = layer;
			body.isKinematic = kinematic;
			body.velocity = new Vector3(0, 0, 0);
			player.SendMessage("OnControllerColliderHit", hit);
		}
		Push(-0.5f, 3, false);
		Assert.Equal(0, body.velocity.x);
		Push(0, 4, false);
		Assert.Equal(0, body.velocity.x);
		Push(0, 3, true);
		Assert.Equal(0, body.velocity.x);
		Push(0, 3, false);
		Assert.NotEqual(0, body.velocity.x);
		// The wall has no Rigidbody, so its attachedRigidbody is null. The test passes only if
		// handling that raises nothing, since an exception from the invoked method would fail it.
		hit.collider = Add<Collider>("wall");
		player.SendMessage("OnControllerColliderHit", hit);
	}

	[Fact]
	public void TrackHitsAreLogged()
	{
		Gameover gameover = Add<Gameover>("gameover");
		Collider rock = Add<Collider>("rock"), track = Add<Collider>("track");
		gameover.gameObject.SendMessage("OnTriggerEnter", rock);
		gameover.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = rock });
		Assert.Equal("", log.ToString());
		track.gameObject.tag = "track";
		gameover.gameObject.SendMessage("OnTriggerEnter", track);
		gameover.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = track });
		Assert.Equal("GameOver2\nGameOver1\n", log.ToString());
	}
}
