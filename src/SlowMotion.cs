/*
 * While the game is not paused, reads one wheel's ground contact each frame. A sideways slip
 * beyond ±0.3 slows time to 0.3, plays the clip if it is idle, enables the radial blur on the main
 * camera and lowers the engine sound. Otherwise, normal speed returns, the clip stops, the blur
 * turns off and the engine sound goes back to its defaults.
 */
using UnityEngine;

public class SlowMotion : MonoBehaviour {

	public WheelCollider wheelcollider12;
	public AudioSource clip;
	public GameObject maincamera;
	public GameObject car;

	void Start()
	{
		gameObject.GetComponent<RCCCarControllerV2>().maxEngineSoundVolume = 0.3f;

	}
	void Update()
	{
		if(!General.pausegame)
		{
			WheelHit hit ;
			wheelcollider12.GetGroundHit(out hit);
			
			if(hit.sidewaysSlip > 0.3f || hit.sidewaysSlip < -0.3f )
			{
				
				// Time.timeScale is global, so this slows every time-based object in the scene,
				// not only this car.
				Time.timeScale = 0.3f;
				if(!clip.isPlaying)
				{
					clip.Play();
				}
				maincamera.GetComponent<CameraFilterPack_Blur_Radial>().enabled =true;	
				gameObject.GetComponent<RCCCarControllerV2>().maxEngineSoundVolume = 0.2f;
				gameObject.GetComponent<RCCCarControllerV2>().minEngineSoundPitch = 0.4f;
			}
			else
			{
				Time.timeScale = 1.0f;
				clip.Stop();
				maincamera.GetComponent<CameraFilterPack_Blur_Radial>().enabled =false;	
				gameObject.GetComponent<RCCCarControllerV2>().maxEngineSoundVolume = 0.3f;
				gameObject.GetComponent<RCCCarControllerV2>().minEngineSoundPitch = 0.75f;
			}
		}
	}

}
