// Stand-in of the hoMove waypoint mover (Simple Waypoint System): walks its object through world-space waypoints at a steady speed, facing where it goes.
using System.Collections.Generic;
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public List<Vector3> waypoints = new List<Vector3>();
	public float speed = 5f;
	/// <summary>After the last waypoint, go on to the first again; otherwise stop there.</summary>
	public bool loop = true;
	public bool moveOnStart = true;
	public bool orientToPath = true;
	/// <summary>The waypoint it is heading for.</summary>
	public int currentPoint;
	bool moving;

	void Start() { if (moveOnStart) moving = true; }

	public void Stop() { moving = false; }
	public void Resume() { moving = true; }

	void Update()
	{
		if (!moving || currentPoint < 0 || currentPoint >= waypoints.Count) return;
		Vector3 pos = transform.position, d = waypoints[currentPoint] - pos;
		float step = speed * Time.deltaTime, len = d.magnitude;
		if (orientToPath && len > 0f) transform.eulerAngles = iTween.LookAngles(d);
		if (len > step)
		{
			transform.position = pos + d * (step / len);
			return;
		}
		transform.position = waypoints[currentPoint];
		currentPoint++;
		if (currentPoint >= waypoints.Count && loop) currentPoint = 0;
	}
}
