/*
 * Rotates the object around its local Z axis in fixed steps of 360/step degrees, one step every
 * timer seconds, in direction dir.
 */
using UnityEngine;

public class StepRotate : MonoBehaviour 
{

	private float tempTime = 0;

	public int step = 1;
	
	public float timer = 0.1f;

	public int dir = 1;
	// Use this for initialization
	void Start () {
		
		angle = 360f / step;
	}

	float angle = 90;


	void FixedUpdate () {

		if(Time.time - tempTime >= timer)
		{
			tempTime = Time.time;

            transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, 0, angle * dir);
		}
		
	}
}
