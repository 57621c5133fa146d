/*
 * Flies a camera: while the right mouse button is held the mouse turns it, and the Vertical and
 * Horizontal axes move it along its own forward and right directions, faster while left Shift is
 * held.
 */
using UnityEngine;

public partial class FreeflightCamera : MonoBehaviour {

	void Start () {
		if(rigidbody)
			rigidbody.freezeRotation = true;
	}

	void Update () {
	
		if(Input.GetMouseButton(1))
		{
			float rotX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * mouseSensitivityX;
			rotY += Input.GetAxis("Mouse Y") * mouseSensitivityY;
			
			// Pitch is kept in rotY across frames and clamped short of ±90 degrees so the view
			// never flips over the top.
			rotY = Mathf.Clamp (rotY, -89.5f, 89.5f);

			transform.localEulerAngles = new Vector3(-rotY, rotX, 0);
		}
	
		if(Input.GetAxis("Vertical") != 0.0f)
		{
			float speed = Input.GetKey(KeyCode.LeftShift)?speedFast:speedNormal;
			Vector3 direction = new Vector3(0, 0, Input.GetAxis("Vertical") * speed * Time.deltaTime);
			gameObject.transform.localPosition += gameObject.transform.localRotation * direction;
		}
		
		if(Input.GetAxis("Horizontal") != 0.0f)
		{
			float speed = Input.GetKey(KeyCode.LeftShift)?speedFast:speedNormal;
			Vector3 direction = new Vector3(Input.GetAxis("Horizontal") * speed * Time.deltaTime, 0, 0);
			gameObject.transform.localPosition += gameObject.transform.localRotation * direction;
		}
	}
}
