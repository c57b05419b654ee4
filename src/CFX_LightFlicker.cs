/*
 * Makes the Light pulse between its starting intensity and that value plus addIntensity, driven by
 * global time.
 */
using UnityEngine;

[RequireComponent (typeof (Light))]
public class CFX_LightFlicker : MonoBehaviour {

	public float smoothFactor = 1f;
	public float addIntensity = 1f;
	public bool loop;
    float  minIntensity;
    float   maxIntensity;
    float  baseIntensity;

	void Awake () {
		baseIntensity = GetComponent<Light> ().intensity;
	}

	void OnEnable () {
        minIntensity = baseIntensity;
        maxIntensity = minIntensity + addIntensity;
	}

	void Update () {
		// For example, with smoothFactor 1 and a base of 2, intensity sweeps from 2 to 3 and back
		// every 2 seconds.
		GetComponent<Light> ().intensity = Mathf.Lerp (minIntensity, maxIntensity, Mathf.PingPong (Time.time * smoothFactor, 1f));
	}
}
