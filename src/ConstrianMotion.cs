/*
 * Each physics step cancels the rigidbody's local velocity along every axis whose flag is true,
 * except in the dead flight state; the static field points at the last instance to wake.
 */
using UnityEngine;

public class ConstrianMotion : MonoBehaviour
{
    public bool xMotion;
    public bool yMotion;
    public bool zMotion;
    public static ConstrianMotion _instance;

	// Use this for initialization
    void Awake()
    {
        _instance = this;
    }

	void FixedUpdate ()
    {
        if (GameManager._flightState == FlightState.dead)
            return;

        Vector3 localVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);

        if (!xMotion)
        {
            localVelocity.x = 0.00f;
        }
        if (!yMotion)
        {
            localVelocity.y = 0.00f;
        }
        if (!zMotion)
        {
            localVelocity.z = 0.00f;
        }
        // For example, local velocity (3,2,5) with only zMotion true becomes (0,0,5), and the
        // opposite change leaves (3,2,0).
        GetComponent<Rigidbody>().AddRelativeForce(-localVelocity, ForceMode.VelocityChange);
	}
    /// <summary>
    /// With all flags cleared, FixedUpdate removes no velocity.
    /// </summary>
    public void OffAllMotions()
    {
    xMotion = false;
    yMotion = false;
    zMotion = false;
        }
}
