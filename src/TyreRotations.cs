using UnityEngine;

/// <summary>
/// Copies the world rotation of reference on every frame, so this mesh has no rotation of its own.
/// </summary>
public class TyreRotations : MonoBehaviour {

	public Transform reference;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation =  reference.rotation;
	}
}
