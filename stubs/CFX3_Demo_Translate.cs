// Stand-in for an effects pack's demo mover, which CFX3_AutoStopLoopedEffect disables: while
// enabled it moves its object along a direction each frame.
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour
{
	public float speed = 30f;
	public Vector3 direction = Vector3.forward;

	void Update()
	{
		transform.Translate(direction * speed * Time.deltaTime);
	}
}
