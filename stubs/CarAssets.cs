// Stand-ins for the car physics asset (RCCCarControllerV2, RCCUIDashboardDisplay) and the camera
// filter asset (CameraFilterPack_Blur_Radial): they hold the values that the game's scripts read
// and write, with no physics, sound or rendering.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public float speed;
	public float maxEngineSoundVolume;
	public float minEngineSoundPitch;
}

public class RCCUIDashboardDisplay : MonoBehaviour {
	public static float rpm;
}

public class CameraFilterPack_Blur_Radial : MonoBehaviour {
}
