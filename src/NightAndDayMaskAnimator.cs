/*
 * Pulses the object's uniform scale between 0 and maxScale along a sine wave driven by time and
 * speed.
 */
using UnityEngine;

public class NightAndDayMaskAnimator : MonoBehaviour {

	public float speed;
	public float maxScale = 1;
	void Start () {
		transform.localScale = new Vector3(0,0,0);
		
		float scale = (Mathf.Sin(Time.time * speed - 0.5f * Mathf.PI) + 1) * 0.5f * maxScale;
		Debug.Log(scale);
		transform.localScale = new Vector3(maxScale, maxScale, maxScale);
	}
	
	// Update is called once per frame
	void Update () {
		// The -π/2 shift starts the wave at its low point: at time 0, sin(-π/2) = -1, which gives
		// a scale of 0.
		float scale = (Mathf.Sin(Time.time * speed - 0.5f * Mathf.PI) + 1) * 0.5f * maxScale;
		transform.localScale = new Vector3(scale, scale, scale);
	}
}
