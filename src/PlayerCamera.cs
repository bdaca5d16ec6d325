using UnityEngine;

/// <summary>
/// The menu camera. Cp holds the pose it moves toward; the renderer that would move it is not
/// part of this code.
/// </summary>
public class PlayerCamera : MonoBehaviour
{
	/// <summary>
	/// The target pose of the camera.
	/// </summary>
	public class CameraParam
	{
		public float DesiredPivotPositionY;
		public float DesiredPivotRotationY;
		public float DesiredCameraPositionZ;
		public float DesiredCameraRotationX;
	}

	public CameraParam Cp = new CameraParam();
}
