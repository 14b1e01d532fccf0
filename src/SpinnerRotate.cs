/*
 * Turns the object round in fixed steps ten times a second.
 */
using UnityEngine;

public class SpinnerRotate : MonoBehaviour
{

	public int Segments = 12;

	private int interval;
	private int rotation;
	private System.DateTime nextFrame;

	void Start()
	{
		// With 12 segments each step is 30 degrees.
		interval = 360 / Segments;
	}

	void Update()
	{
		if (System.DateTime.Now >= nextFrame)
		{
			nextFrame = System.DateTime.Now.AddSeconds(0.1);
			rotation = (rotation + 1) % Segments;
			transform.localRotation = Quaternion.AngleAxis(rotation * interval, Vector3.back);
		}
	}
}
