// Stand-in for Unity Standard Assets' MouseLook: turns its object with the mouse axes. The game only switches it off.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float sensibilidad = 15;

	public void Update()
	{
		transform.Rotate(-Input.GetAxis("Mouse Y") * sensibilidad, Input.GetAxis("Mouse X") * sensibilidad, 0);
	}
}
