/*
 * Checks the flight scripts one call at a time: each test builds ships on new GameObjects, sets
 * the input axes, calls FixedUpdate or Update directly and compares the rotation, velocity or
 * position that results. Expected values are rates per second times the 0.02 s step. Velocity is
 * never added to position here, so only the scripts move a ship.
 */
using UnityEngine;
using Xunit;

// One class: the stand-in's Input is static, so these tests must not run in parallel.
public class FlightTests
{
	// A ship as a scene holds it: a Rigidbody, a FlightController and the script that drives it.
	static T Ship<T> (Vector3 position) where T : Component, new ()
	{
		// Each ship gets its own GameObject, so ships share only the static input axes.
		var ship = new GameObject ();
		ship.AddComponent<Rigidbody> ();
		ship.AddComponent<FlightController> ();
		var control = ship.AddComponent<T> ();
		control.transform.position = position;
		return control;
	}

	static PlayerController Player (float turn, float thrust, float strafe)
	{
		// The axes are set before the ship is built and stay set until changed, even across tests.
		Input.SetAxis ("Turn", turn);
		Input.SetAxis ("Thrust", thrust);
		Input.SetAxis ("Strafe", strafe);
		return Ship<PlayerController> (new Vector3 (0, 0, 0));
	}

	static FollowAIController Follower (Vector3 target)
	{
		var follower = Ship<FollowAIController> (new Vector3 (0, 0, 0));
		// The target is a second ship whose FixedUpdate is never called, so it stays where it is
		// put.
		follower.followTarget = Ship<PlayerController> (target).transform;
		return follower;
	}

	[Fact]
	public void TurnYawsRightAndBanks ()
	{
		var player = Player (1, 0, 0);
		player.FixedUpdate ();
		Assert.Equal (180 * 0.02f, player.transform.eulerAngles.y, 3);
		// A bank of -2.4 degrees shows as 357.6 because the Transform wraps angles.
		Assert.Equal (360 - 120 * 0.02f, player.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void ThrustSpeedsAlongHeadingForwardAndInReverse ()
	{
		var forward = Player (0, 1, 0);
		forward.FixedUpdate ();
		// Full thrust adds 150 × 0.02 = 3 along the heading, and full reverse adds -2.
		Assert.Equal (150 * 0.02f, forward.rigidbody.velocity.z, 3);
		var reverse = Player (0, -1, 0);
		reverse.FixedUpdate ();
		Assert.Equal (-100 * 0.02f, reverse.rigidbody.velocity.z, 3);
	}

	[Fact]
	public void StrafeMovesToTheRight ()
	{
		var player = Player (0, 0, 1);
		player.FixedUpdate ();
		Assert.Equal (100 * 0.02f, player.rigidbody.velocity.x, 3);
	}

	[Fact]
	public void ShipIsHeldOnThePlane ()
	{
		var player = Player (0, 0, 0);
		player.transform.position = new Vector3 (3, 5, 4);
		player.FixedUpdate ();
		Assert.Equal (0, player.transform.position.y);
	}

	[Fact]
	public void FollowerTurnsTowardsTargetAndThrusts ()
	{
		// The target lies mostly to the right, so one step should yaw right by the full 3.6
		// degrees.
		var follower = Follower (new Vector3 (100, 0, 10));
		follower.FixedUpdate ();
		Assert.Equal (180 * 0.02f, follower.transform.eulerAngles.y, 3);
		Assert.True (follower.rigidbody.velocity.z > 0);
	}

	[Fact]
	public void CameraStays200AbovePlayer ()
	{
		var camera = new GameObject ().AddComponent<PlayerCamera> ();
		camera.playerCraft = Player (0, 0, 0).transform;
		camera.playerCraft.position = new Vector3 (10, 0, -20);
		camera.Update ();
		Assert.Equal ("(10.0, 200.0, -20.0)", camera.transform.position.ToString ());
	}

	[Fact]
	public void BankStopsAt75AndEasesBackWhenTurnIsReleased ()
	{
		var player = Player (1, 0, 0);
		for (var i = 0; i < 40; i++)
			player.FixedUpdate ();
		// Forty steps of 2.4 would reach 96 degrees, so 285 shows the bank held at 75.
		Assert.Equal (360 - 75, player.transform.eulerAngles.z, 3);
		Input.SetAxis ("Turn", 0);
		player.FixedUpdate ();
		// Once the turn is released, the bank eases back 2.4 degrees in one step, so 285 becomes
		// 287.4.
		Assert.Equal (360 - 75 + 120 * 0.02f, player.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void SpeedStopsGrowingNearMaxForwardSpeed ()
	{
		var player = Player (0, 1, 0);
		for (var i = 0; i < 200; i++)
			player.FixedUpdate ();
		var speed = player.rigidbody.velocity.z;
		Assert.InRange (speed, 190, 200);
		player.FixedUpdate ();
		player.FixedUpdate ();
		// Two more steps must keep the speed at 190 or more and let it grow by no more than 0.01.
		Assert.InRange (player.rigidbody.velocity.z, 190, speed + 0.01f);
	}

	[Fact]
	public void FollowerHoldsWithin30AndReversesFromFarBehind ()
	{
		var near = Follower (new Vector3 (0, 0, 20));
		near.FixedUpdate ();
		// A target 20 ahead is within 30, so the velocity must stay exactly 0.
		Assert.Equal (0, near.rigidbody.velocity.z);
		var behind = Follower (new Vector3 (0, 0, -100));
		behind.FixedUpdate ();
		Assert.Equal (-100 * 0.02f, behind.rigidbody.velocity.z, 3);
	}

	[Fact]
	public void AngleDirTellsRightLeftAndAhead ()
	{
		var forward = new Vector3 (0, 0, 1);
		var up = new Vector3 (0, 1, 0);
		Assert.Equal (1, FollowAIController.AngleDir (forward, new Vector3 (1, 0, 0), up));
		Assert.Equal (-1, FollowAIController.AngleDir (forward, new Vector3 (-1, 0, 0), up));
		// A direction parallel to forward gives 0, whatever its length.
		Assert.Equal (0, FollowAIController.AngleDir (forward, new Vector3 (0, 0, 5), up));
	}
}
