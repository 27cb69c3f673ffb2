/*
 * Each physics step reads the Turn, Thrust and Strafe input axes and passes them by method name to
 * the FlightController on the same object through UnityRuntimeServices.Invoke. Turning, thrusting
 * and strafing are sent only when their axis is nonzero, while banking and ResetY are sent on
 * every step.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerController : MonoBehaviour
{

    public PlayerController()
    {
    }

    public virtual void FixedUpdate()
    {
        object controlObject = GetComponent(typeof(FlightController));
        if (Input.GetAxis("Turn") != 0)
        {
            UnityRuntimeServices.Invoke(controlObject, "TurnShip", new object[] { Input.GetAxis("Turn") }, typeof(MonoBehaviour));
        }

        // BankShip is not guarded like TurnShip, so it also receives 0 when the Turn axis is idle.
        UnityRuntimeServices.Invoke(controlObject, "BankShip", new object[] { Input.GetAxis("Turn") }, typeof(MonoBehaviour));

        if (Input.GetAxis("Thrust") != 0)
        {
            UnityRuntimeServices.Invoke(controlObject, "ThrustShip", new object[] { Input.GetAxis("Thrust") }, typeof(MonoBehaviour));
        }

        if (Input.GetAxis("Strafe") != 0)
        {
            UnityRuntimeServices.Invoke(controlObject, "StrafeShip", new object[] { Input.GetAxis("Strafe") }, typeof(MonoBehaviour));
        }

        UnityRuntimeServices.Invoke(controlObject, "ResetY", new object[0], typeof(MonoBehaviour));
    }

    public virtual void Main()
    {
    }

}
