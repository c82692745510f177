/*
 * A head pick-up that stays hidden until the best eyeball count reaches 35. When it sits two
 * levels below the object named Player, adding it zooms the camera out to orthoSize 12, sets scale
 * 1.33 and narrows the horizontal limits. Removing it restores size 9 and the wider limits.
 */
using UnityEngine;
using System.Collections;

public class EyesHead : MonoBehaviour {

	Camera mainCamera;
	
	// Use this for initialization
	void Start () {
		if( UserData.Instance().GetBestCollectedItems() < 35 )
		{
			gameObject.SetActive(false);
		}
		
		// Start keeps running after SetActive(false), so the camera is looked up even for a hidden
		// head.
		mainCamera = GameObject.Find("MainCamera").camera;
	}
	
	// Update is called once per frame
	void Update () {
	 	
	}
	
	void AddPowerUp()
	{
		// The head is on the player only when its grandparent is named Player; otherwise both
		// methods do nothing.
		if( transform.parent.parent.name == "Player" )
		{
			mainCamera.GetComponent<CameraController>().orthoSize = 12f;
			mainCamera.GetComponent<CameraController>().newHorizontalLimit = new Vector2( -4f, 4f );
			mainCamera.GetComponent<CameraController>().newVerticalLimit = new Vector2( 6, 185);
			mainCamera.GetComponent<CameraController>().cameraLocalScale = new Vector3(1.33f,1.33f,1.33f);
			
		}
	}
	
	void RemovePowerUp()
	{
		if( transform.parent.parent.name == "Player" )
		{
			mainCamera.GetComponent<CameraController>().orthoSize = 9f;
			mainCamera.GetComponent<CameraController>().newHorizontalLimit = new Vector2( -9, 9 );
			mainCamera.GetComponent<CameraController>().newVerticalLimit = new Vector2( 3, 185);
			mainCamera.GetComponent<CameraController>().cameraLocalScale = new Vector3(1,1,1);
		}
	}
}
