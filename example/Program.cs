// Plays Unity's part: builds the scene, reads the input axes from typed lines and calls the scripts each fixed step.
using System;
using UnityEngine;

// The player starts at the origin, since a new Transform's position is all zeros.
var player = new GameObject ();
player.AddComponent<Rigidbody> ();
player.AddComponent<FlightController> ();
var playerControl = player.AddComponent<PlayerController> ();

var follower = new GameObject ();
follower.AddComponent<Rigidbody> ();
follower.AddComponent<FlightController> ();
var followAI = follower.AddComponent<FollowAIController> ();
// The follower chases the player's Transform from 50 to the right of and 50 behind that start.
followAI.followTarget = playerControl.transform;
followAI.transform.position = new Vector3 (50, 0, -50);

var playerCamera = new GameObject ().AddComponent<PlayerCamera> ();
playerCamera.playerCraft = playerControl.transform;
// Both ships are held as components so the step loop can reach each one's transform and rigidbody.
var ships = new Component [] { playerControl, followAI };

const string usage = "Type: Turn Thrust Strafe steps (each axis from -1 to 1, steps of 0.02 s), e.g. 1 1 0 50; end the input to quit.";
Console.WriteLine (usage);
string line;
while ((line = Console.ReadLine ()) != null) {
	var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	// Anything but four numbers reprints the usage and skips the line; float.TryParse follows the
	// current culture, so the decimal separator depends on it.
	if (words.Length != 4 || !float.TryParse (words [0], out var turn) || !float.TryParse (words [1], out var thrust)
		|| !float.TryParse (words [2], out var strafe) || !int.TryParse (words [3], out var steps)) {
		Console.WriteLine (usage);
		continue;
	}
	// The axes stay set for every step of this line and for later lines until they are typed
	// again.
	Input.SetAxis ("Turn", turn);
	Input.SetAxis ("Thrust", thrust);
	Input.SetAxis ("Strafe", strafe);
	// Each step runs both scripts and then moves each ship by velocity times 0.02 s, as Unity's
	// physics would; for example, "1 1 0 50" runs one second.
	for (var i = 0; i < steps; i++) {
		playerControl.FixedUpdate ();
		followAI.FixedUpdate ();
		foreach (var ship in ships)
			ship.transform.position = ship.transform.position + ship.rigidbody.velocity * Time.deltaTime;
		// The camera runs after the move, so it follows the player's position from this step.
		playerCamera.Update ();
	}
	var p = playerControl.transform;
	var f = followAI.transform;
	// Heading is eulerAngles.y and bank is eulerAngles.z, both kept from 0 to 360 by the
	// Transform.
	Console.WriteLine ("player {0} heading {1:F1} bank {2:F1} velocity {3} | follower {4} heading {5:F1} distance {6:F1} | camera {7}",
		p.position, p.eulerAngles.y, p.eulerAngles.z, playerControl.rigidbody.velocity,
		f.position, f.eulerAngles.y, Vector3.Distance (f.position, p.position), playerCamera.transform.position);
}
