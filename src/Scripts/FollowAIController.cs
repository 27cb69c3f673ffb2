/*
 * Steers a FlightController-driven ship toward followTarget on each physics step. It turns and
 * banks toward the target while the target is more than 5 degrees off the nose, and otherwise lets
 * the bank level out. Thrust is applied only beyond a distance of 30: forward when the target is
 * within 90 degrees of the nose, reverse when it is farther round.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class FollowAIController : MonoBehaviour
{
	public Transform followTarget;
	float targetAngle;
	
	public FollowAIController ()
	{
	}
	public virtual void FixedUpdate ()
	{
		var controlObject = GetComponent<FlightController> ();
		targetAngle = Vector3.Angle (transform.forward, followTarget.position - transform.position);
		// Both calls share one input sign, so BankShip rolls the ship opposite to the turn sign.
		if (targetAngle > 5 && AngleDir (transform.forward, followTarget.position - transform.position, transform.up) == 1) {
			controlObject.TurnShip (1f);
			controlObject.BankShip (1f);
		} else if (targetAngle > 5 && AngleDir (transform.forward, followTarget.position - transform.position, transform.up) == -1) {
			controlObject.TurnShip (-1f);
			controlObject.BankShip (-1f);
		} else {
			controlObject.BankShip (0);
		}
		if (Vector3.Distance (followTarget.position, transform.position) > 30) {
			if (targetAngle <= 90) {
				controlObject.ThrustShip (1f);
			} else {
				controlObject.ThrustShip (-1f);
			}
		}
	}
	
	/// <summary>
	/// The sign of the cross product projected on up tells the side of the target: 1 for right, -1
	/// for left. It gives 0 when the target is dead ahead or directly behind, in which case
	/// FixedUpdate neither turns nor banks.
	/// </summary>
	public static float AngleDir (Vector3 fwd, Vector3 targetDir, Vector3 up)
	{
		var perp = Vector3.Cross (fwd, targetDir);
		var dir = Vector3.Dot (perp, up);
		if (dir > 0) {
			return 1f;
		} else if (dir < 0) {
			return -1f;
		} else {
			return 0;
		}
	}
}
