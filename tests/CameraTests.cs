/*
 * These tests run FreeflightCamera one frame at a time, using Host.BuildCamera and the static
 * Input, and check turning, pitch limits, flight and the Rigidbody setup against exact numbers.
 * xUnit creates a new instance for each test, so every test gets a fresh camera. Input and Time
 * are static and shared, though, so the constructor resets them and parallel runs are switched
 * off.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CameraTests {

	readonly FreeflightCamera camera = Host.BuildCamera();

	public CameraTests () {
		Input.Clear();
		Time.deltaTime = 0.02f;
	}

	void Update () {
		camera.gameObject.SendMessage("Update");
	}

	/// <summary>
	/// Values are rounded to three decimals, since 0.1732 stands for 0.2 × cos 30° ≈ 0.17321.
	/// </summary>
	static void AssertNear (Vector3 expected, Vector3 actual) {
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	[Fact]
	public void LookTurnsOnlyWhileTheRightButtonIsHeld () {
		Input.axes["Mouse X"] = 2;
		Input.axes["Mouse Y"] = 3;
		Update();
		AssertNear(new Vector3(0, 0, 0), camera.transform.localEulerAngles);

		Input.mouseButtons.Add(1);
		Update();
		Update();
		// Only the two frames with the button held count. Each one adds 2 × 5 = 10 to yaw and
		// subtracts 3 × 5 = 15 from pitch.
		AssertNear(new Vector3(-30, 20, 0), camera.transform.localEulerAngles);
	}

	[Fact]
	public void PitchIsClampedShortOfThePoles () {
		Input.mouseButtons.Add(1);
		Input.axes["Mouse Y"] = 20;
		Update();
		// 20 × 5 = 100 would pitch the camera to -100, so -89.5 is the lower limit. Then -40 × 5 =
		// +200 from there is held at the upper limit, 89.5.
		Assert.Equal(-89.5f, camera.transform.localEulerAngles.x);

		Input.axes["Mouse Y"] = -40;
		Update();
		Assert.Equal(89.5f, camera.transform.localEulerAngles.x);
	}

	[Fact]
	public void FlyingFollowsTheFacingAndLeftShiftSpeedsUp () {
		camera.transform.localEulerAngles = new Vector3(-30, 90, 0);
		Input.axes["Vertical"] = 1;
		Update();
		// One frame moves 10 × 0.02 = 0.2 along the facing. Pitch -30 gives 0.2 × sin 30° = 0.1
		// up, and yaw 90 sends 0.2 × cos 30° ≈ 0.1732 along x. With shift, the camera moves 50 ×
		// 0.02 = 1 to its right, which yaw 90 turns to -z.
		AssertNear(new Vector3(0.1732f, 0.1f, 0), camera.transform.localPosition);

		Input.axes["Vertical"] = 0;
		Input.axes["Horizontal"] = 1;
		Input.keys.Add(KeyCode.LeftShift);
		Update();
		AssertNear(new Vector3(0.1732f, 0.1f, -1), camera.transform.localPosition);
	}

	[Fact]
	public void StartFreezesTheRigidbodyWhereThereIsOne () {
		Assert.True(camera.rigidbody.freezeRotation);

		GameObject bare = new GameObject("bare");
		bare.AddComponent<FreeflightCamera>();
		bare.SendMessage("Start");
		// Start must not fail or add a Rigidbody when there is none.
		Assert.Null(bare.GetComponent<Rigidbody>());
	}
}
