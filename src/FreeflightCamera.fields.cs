/*
 * Speeds and mouse sensitivities that drive the flying camera, plus private rotY.
 */
using UnityEngine;

public partial class FreeflightCamera {

	public float speedNormal = 10.0f;
	public float speedFast = 50.0f;
	public float mouseSensitivityX = 5.0f;
	public float mouseSensitivityY = 5.0f;

	private float rotY;
}
