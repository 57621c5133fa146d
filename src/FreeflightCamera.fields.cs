using UnityEngine;

public partial class FreeflightCamera {

	public float speedNormal;
	public float speedFast;
	public float mouseSensitivityX;
	public float mouseSensitivityY;

	private float rotY;
}
