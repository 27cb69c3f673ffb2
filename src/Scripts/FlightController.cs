/*
 * Moves a rigidbody ship across the flat X-Z plane in response to steering and thrust inputs.
 * TurnShip yaws the transform about the world up axis. BankShip rolls it by an angle kept in the
 * bank field. ThrustShip and StrafeShip change the rigidbody's world X and Z velocity directly,
 * one axis at a time, through two helpers. Every amount is multiplied by Time.deltaTime, so values
 * read as per-second rates when the methods are called once per frame or physics step. ResetY pins
 * the height to zero.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class FlightController : MonoBehaviour
{
	public float turnSpeed;
	public float maxForwardSpeed;
	public float maxReverseSpeed;
	public float forwardThrust;
	public float reverseThrust;
	public float maxStrafeSpeed;
	public float strafeThrust;
	/// <summary>
	/// Current roll in degrees, kept between -75 and 75. It lives in a field because eulerAngles.z
	/// reads back in the 0–360 range, so its sign could not be recovered from the transform.
	/// </summary>
	float bank;
	
	/// <summary>
	/// Defaults for a newly added component; serialized values saved on the component replace them
	/// after construction.
	/// </summary>
	public FlightController ()
	{
		turnSpeed = 180f;
		maxForwardSpeed = 200f;
		maxReverseSpeed = 200f;
		forwardThrust = 150f;
		reverseThrust = 100f;
		maxStrafeSpeed = 50f;
		strafeThrust = 100f;
	}
	/// <summary>
	/// Vector3 is a struct, so velocity returns a copy. The changed copy must be assigned back, or
	/// the rigidbody keeps its old X.
	/// </summary>
	void SetVelocityX (float x)
	{
		var tmp = rigidbody.velocity;
		tmp.x = x;
		rigidbody.velocity = tmp;
	}
	void SetVelocityZ (float z)
	{
		var tmp = rigidbody.velocity;
		tmp.z = z;
		rigidbody.velocity = tmp;
	}
	/// <summary>
	/// With the default turnSpeed of 180, an input of 1 yaws 180 degrees per second. Rotating in
	/// world space keeps the turn about the vertical axis even while the ship is banked.
	/// </summary>
	public virtual void TurnShip (float turn)
	{
		var turnAmount = turn * Time.deltaTime * turnSpeed;
		transform.Rotate (0, turnAmount, 0, Space.World);
	}
	public virtual void BankShip (float turn)
	{
		// Steering input moves bank at 120 degrees per second, opposite in sign to turn. With turn
		// 1 and a step of 0.02 s, bank drops 2.4 per call and reaches -75 after about 31 calls.
		if (turn != 0) {
			bank -= turn * Time.deltaTime * 120;
			if (bank > 75)
				bank = 75;
			if (bank < -75)
				bank = -75;
		} else if (bank > 0) {
			bank -= Time.deltaTime * 120;
			if (bank < 0)
				bank = 0;
		} else if (bank < 0) {
			bank += Time.deltaTime * 120;
			if (bank > 0)
				bank = 0;
		}
		// Only z is replaced, so the yaw set by TurnShip is kept.
		var tmp = transform.eulerAngles;
		tmp.z = bank;
		transform.eulerAngles = tmp;
	}
	/// <summary>
	/// Each call nudges world X velocity and then world Z velocity toward the facing direction,
	/// forward for positive thrust and backward for negative. A thrust of exactly 0 changes
	/// nothing. Each axis is handled in two halves of the yaw circle. The push is thrust times the
	/// sine of the angle within that half, but never less than half the thrust. The cap is the
	/// maximum speed times the same sine.
	/// </summary>
	public virtual void ThrustShip (float thrust)
	{
		var sidewaysSpeed = 0f;
		var sanitizedAngle = 0f;
		var neededLift = 0f;
		var sidewaysSpeedFlat = 0f;
		var sanitizedAngleFlat = 0f;
		var neededLiftFlat = 0f;
		if (thrust > 0) {
			// Yaw in (0, 180] has a +X component, so X is pushed positive. At yaw 90 with defaults
			// the cap is 200 and the push is 150. At yaw 30 the cap is 100 and the push is 75. At
			// yaw 10 the cap is about 35 and the push is raised to the 75 floor.
			if (transform.eulerAngles.y > 0 && transform.eulerAngles.y <= 180) { // If the aircraft is facing north/east
				sanitizedAngle = transform.eulerAngles.y;
				sidewaysSpeed = maxForwardSpeed * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				neededLift = forwardThrust * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				if (neededLift < forwardThrust * 0.5f)
					neededLift = forwardThrust * 0.5f;
				SetVelocityX (rigidbody.velocity.x + neededLift * Time.deltaTime);
				// Past the cap, twice the step is taken back, so the net change this call is one
				// step toward slowing down rather than speeding up.
				if (Mathf.Abs (rigidbody.velocity.x) > sidewaysSpeed) {
					if (rigidbody.velocity.x > 0) {
						SetVelocityX (rigidbody.velocity.x - 2 * (neededLift * Time.deltaTime));
					}
				}
			} else { // If the aircraft is facing south/west
				// Yaw 0 is sent here and mapped to 180 degrees. The sine there is about zero, so
				// the cap is near zero and the push takes its floor value.
				if (transform.eulerAngles.y == 0) {
					sanitizedAngle = 180;
				} else {
					sanitizedAngle = transform.eulerAngles.y - 180;
				}
				sidewaysSpeed = maxForwardSpeed * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				neededLift = forwardThrust * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				if (neededLift < forwardThrust * 0.5f)
					neededLift = forwardThrust * 0.5f;
				SetVelocityX (rigidbody.velocity.x - neededLift * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.x) > sidewaysSpeed) {
					if (rigidbody.velocity.x < 0) {
						SetVelocityX (rigidbody.velocity.x + 2 * (neededLift * Time.deltaTime));
					}
				}
			}
			// Yaw above 270 or up to 90 has a +Z component. The angle is shifted so that facing 0
			// maps to 90 degrees and gets the full sine. For example, yaw 315 maps to 45 and yaw
			// 90 maps to 180.
			if (transform.eulerAngles.y > 270 || transform.eulerAngles.y <= 90) { // If the aircraft is facing north/west
				if (transform.eulerAngles.y > 270 && transform.eulerAngles.y < 360) {
					sanitizedAngleFlat = transform.eulerAngles.y - 270;
				} else {
					sanitizedAngleFlat = transform.eulerAngles.y + 90;
				}
				sidewaysSpeedFlat = maxForwardSpeed * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				neededLiftFlat = forwardThrust * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				if (neededLiftFlat < forwardThrust * 0.5f)
					neededLiftFlat = forwardThrust * 0.5f;
				SetVelocityZ (rigidbody.velocity.z + neededLiftFlat * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.z) > sidewaysSpeedFlat) {
					if (rigidbody.velocity.z > 0) {
						SetVelocityZ (rigidbody.velocity.z - 2 * (neededLiftFlat * Time.deltaTime));
					}
				}
			} else { // If the aircraft is facing south/east
				// Yaw in (90, 270] is shifted by 90, so facing 180 gives the full sine and Z is
				// pushed negative.
				sanitizedAngleFlat = transform.eulerAngles.y - 90;
				sidewaysSpeedFlat = maxForwardSpeed * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				neededLiftFlat = forwardThrust * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				if (neededLiftFlat < forwardThrust * 0.5f)
					neededLiftFlat = forwardThrust * 0.5f;
				SetVelocityZ (rigidbody.velocity.z - neededLiftFlat * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.z) > sidewaysSpeedFlat) {
					if (rigidbody.velocity.z < 0) {
						SetVelocityZ (rigidbody.velocity.z + 2 * (neededLiftFlat * Time.deltaTime));
					}
				}
			}
		}
		// Same layout as the forward case with the signs reversed and the reverse limits used:
		// with defaults, a cap of 200 and a push of 100, floored at 50.
		if (thrust < 0) {
			if (transform.eulerAngles.y > 0 && transform.eulerAngles.y <= 180) { // If the aircraft is facing north/east
				sanitizedAngle = transform.eulerAngles.y;
				sidewaysSpeed = maxReverseSpeed * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				neededLift = reverseThrust * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				if (neededLift < reverseThrust * 0.5f)
					neededLift = reverseThrust * 0.5f;
				SetVelocityX (rigidbody.velocity.x - neededLift * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.x) > sidewaysSpeed) {
					if (rigidbody.velocity.x < 0) {
						SetVelocityX (rigidbody.velocity.x + 2 * (neededLift * Time.deltaTime));
					}
				}
			} else { // If the aircraft is facing south/west
				if (transform.eulerAngles.y == 0) {
					sanitizedAngle = 180;
				} else {
					sanitizedAngle = transform.eulerAngles.y - 180;
				}
				sidewaysSpeed = maxReverseSpeed * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				neededLift = reverseThrust * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				if (neededLift < reverseThrust * 0.5f)
					neededLift = reverseThrust * 0.5f;
				SetVelocityX (rigidbody.velocity.x + neededLift * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.x) > sidewaysSpeed) {
					if (rigidbody.velocity.x > 0) {
						SetVelocityX (rigidbody.velocity.x - 2 * (neededLift * Time.deltaTime));
					}
				}
			}
			if (transform.eulerAngles.y > 270 || transform.eulerAngles.y <= 90) { // If the aircraft is facing north/west
				if (transform.eulerAngles.y > 270 && transform.eulerAngles.y < 360) {
					sanitizedAngleFlat = transform.eulerAngles.y - 270;
				} else {
					sanitizedAngleFlat = transform.eulerAngles.y + 90;
				}
				sidewaysSpeedFlat = maxReverseSpeed * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				neededLiftFlat = reverseThrust * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				if (neededLiftFlat < reverseThrust * 0.5f)
					neededLiftFlat = reverseThrust * 0.5f;
				SetVelocityZ (rigidbody.velocity.z - neededLiftFlat * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.z) > sidewaysSpeedFlat) {
					if (rigidbody.velocity.z < 0) {
						SetVelocityZ (rigidbody.velocity.z + 2 * (neededLiftFlat * Time.deltaTime));
					}
				}
			} else { // If the aircraft is facing south/east
				sanitizedAngleFlat = transform.eulerAngles.y - 90;
				sidewaysSpeedFlat = maxReverseSpeed * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				neededLiftFlat = reverseThrust * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				if (neededLiftFlat < reverseThrust * 0.5f)
					neededLiftFlat = reverseThrust * 0.5f;
				SetVelocityZ (rigidbody.velocity.z + neededLiftFlat * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.z) > sidewaysSpeedFlat) {
					if (rigidbody.velocity.z > 0) {
						SetVelocityZ (rigidbody.velocity.z - 2 * (neededLiftFlat * Time.deltaTime));
					}
				}
			}
		}
	}
	/// <summary>
	/// Same angle mapping as ThrustShip, but the axes are swapped. The first half-circle test moves
	/// Z and the second moves X, so the push is sideways to the facing. Positive thrust facing yaw
	/// 90 drives Z negative. Both directions use maxStrafeSpeed (cap 50 by default) and
	/// strafeThrust (push 100, floored at 50).
	/// </summary>
	public virtual void StrafeShip (float thrust)
	{
		var sidewaysSpeed = 0f;
		var sanitizedAngle = 0f;
		var neededLift = 0f;
		var sidewaysSpeedFlat = 0f;
		var sanitizedAngleFlat = 0f;
		var neededLiftFlat = 0f;
		if (thrust > 0) {
			if (transform.eulerAngles.y > 0 && transform.eulerAngles.y <= 180) { // If the aircraft is facing north/east
				sanitizedAngle = transform.eulerAngles.y;
				sidewaysSpeed = maxStrafeSpeed * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				neededLift = strafeThrust * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				if (neededLift < strafeThrust * 0.5f)
					neededLift = strafeThrust * 0.5f;
				// For yaw in (0, 180], positive strafe lowers Z. Past the cap, the doubled
				// correction applies only while Z is still negative.
				SetVelocityZ (rigidbody.velocity.z - neededLift * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.z) > sidewaysSpeed) {
					if (rigidbody.velocity.z < 0) {
						SetVelocityZ (rigidbody.velocity.z + 2 * (neededLift * Time.deltaTime));
					}
				}
			} else { // If the aircraft is facing south/west
				if (transform.eulerAngles.y == 0) {
					sanitizedAngle = 180;
				} else {
					sanitizedAngle = transform.eulerAngles.y - 180;
				}
				sidewaysSpeed = maxStrafeSpeed * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				neededLift = strafeThrust * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				if (neededLift < strafeThrust * 0.5f)
					neededLift = strafeThrust * 0.5f;
				SetVelocityZ (rigidbody.velocity.z + neededLift * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.z) > sidewaysSpeed) {
					if (rigidbody.velocity.z > 0) {
						SetVelocityZ (rigidbody.velocity.z - 2 * (neededLift * Time.deltaTime));
					}
				}
			}
			// The second axis here is X: positive strafe raises X when facing roughly north and
			// lowers it when facing roughly south.
			if (transform.eulerAngles.y > 270 || transform.eulerAngles.y <= 90) { // If the aircraft is facing north/west
				if (transform.eulerAngles.y > 270 && transform.eulerAngles.y < 360) {
					sanitizedAngleFlat = transform.eulerAngles.y - 270;
				} else {
					sanitizedAngleFlat = transform.eulerAngles.y + 90;
				}
				sidewaysSpeedFlat = maxStrafeSpeed * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				neededLiftFlat = strafeThrust * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				if (neededLiftFlat < strafeThrust * 0.5f)
					neededLiftFlat = strafeThrust * 0.5f;
				SetVelocityX (rigidbody.velocity.x + neededLiftFlat * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.x) > sidewaysSpeedFlat) {
					if (rigidbody.velocity.x > 0) {
						SetVelocityX (rigidbody.velocity.x - 2 * (neededLiftFlat * Time.deltaTime));
					}
				}
			} else { // If the aircraft is facing south/east
				sanitizedAngleFlat = transform.eulerAngles.y - 90;
				sidewaysSpeedFlat = maxStrafeSpeed * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				neededLiftFlat = strafeThrust * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				if (neededLiftFlat < strafeThrust * 0.5f)
					neededLiftFlat = strafeThrust * 0.5f;
				SetVelocityX (rigidbody.velocity.x - neededLiftFlat * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.x) > sidewaysSpeedFlat) {
					if (rigidbody.velocity.x < 0) {
						SetVelocityX (rigidbody.velocity.x + 2 * (neededLiftFlat * Time.deltaTime));
					}
				}
			}
		}
		// Negative strafe mirrors every sign of the positive case, using the same strafe cap and
		// push.
		if (thrust < 0) {
			if (transform.eulerAngles.y > 0 && transform.eulerAngles.y <= 180) { // If the aircraft is facing north/east
				sanitizedAngle = transform.eulerAngles.y;
				sidewaysSpeed = maxStrafeSpeed * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				neededLift = strafeThrust * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				if (neededLift < strafeThrust * 0.5f)
					neededLift = strafeThrust * 0.5f;
				SetVelocityZ (rigidbody.velocity.z + neededLift * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.z) > sidewaysSpeed) {
					if (rigidbody.velocity.z > 0) {
						SetVelocityZ (rigidbody.velocity.z - 2 * (neededLift * Time.deltaTime));
					}
				}
			} else { // If the aircraft is facing south/west
				if (transform.eulerAngles.y == 0) {
					sanitizedAngle = 180;
				} else {
					sanitizedAngle = transform.eulerAngles.y - 180;
				}
				sidewaysSpeed = maxStrafeSpeed * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				neededLift = strafeThrust * Mathf.Sin (sanitizedAngle * Mathf.Deg2Rad);
				if (neededLift < strafeThrust * 0.5f)
					neededLift = strafeThrust * 0.5f;
				SetVelocityZ (rigidbody.velocity.z - neededLift * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.z) > sidewaysSpeed) {
					if (rigidbody.velocity.z < 0) {
						SetVelocityZ (rigidbody.velocity.z + 2 * (neededLift * Time.deltaTime));
					}
				}
			}
			if (transform.eulerAngles.y > 270 || transform.eulerAngles.y <= 90) { // If the aircraft is facing north/west
				if (transform.eulerAngles.y > 270 && transform.eulerAngles.y < 360) {
					sanitizedAngleFlat = transform.eulerAngles.y - 270;
				} else {
					sanitizedAngleFlat = transform.eulerAngles.y + 90;
				}
				sidewaysSpeedFlat = maxStrafeSpeed * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				neededLiftFlat = strafeThrust * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				if (neededLiftFlat < strafeThrust * 0.5f)
					neededLiftFlat = strafeThrust * 0.5f;
				SetVelocityX (rigidbody.velocity.x - neededLiftFlat * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.x) > sidewaysSpeedFlat) {
					if (rigidbody.velocity.x < 0) {
						SetVelocityX (rigidbody.velocity.x + 2 * (neededLiftFlat * Time.deltaTime));
					}
				}
			} else { // If the aircraft is facing south/east
				sanitizedAngleFlat = transform.eulerAngles.y - 90;
				sidewaysSpeedFlat = maxStrafeSpeed * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				neededLiftFlat = strafeThrust * Mathf.Sin (sanitizedAngleFlat * Mathf.Deg2Rad);
				if (neededLiftFlat < strafeThrust * 0.5f)
					neededLiftFlat = strafeThrust * 0.5f;
				SetVelocityX (rigidbody.velocity.x + neededLiftFlat * Time.deltaTime);
				if (Mathf.Abs (rigidbody.velocity.x) > sidewaysSpeedFlat) {
					if (rigidbody.velocity.x > 0) {
						SetVelocityX (rigidbody.velocity.x - 2 * (neededLiftFlat * Time.deltaTime));
					}
				}
			}
		}
	}
	/// <summary>
	/// Zeroes the world height and leaves X and Z as they are.
	/// </summary>
	public virtual void ResetY ()
	{
		var tmp = transform.position;
		tmp.y = 0;
		transform.position = tmp;
	}
}
