/*
 * Freezes and restores this physics body across a pause. OnPauseGame saves velocity and angular
 * velocity and makes the body kinematic, and OnResumeGame makes it dynamic, restores those speeds
 * and wakes it. Each handler acts only while GameMain's state is PLAYING.
 */
using UnityEngine;

public class RakomanyProp : MonoBehaviour 
{
	private	GameMain	gMain;
	
	Vector3		saveVelocity = new Vector3(0.0f, 0.0f, 0.0f);
	Vector3		saveAngularVelocity = new Vector3(0.0f, 0.0f, 0.0f);
		
	// Use this for initialization
	void Start ()
	{
		// Moving the centre of mass half a unit below the origin makes the body harder to tip
		// over.
		rigidbody.centerOfMass = new Vector3(0.0f, -0.5f, 0.0f);
	
		GameObject player = GameObject.Find("Player");
		gMain = player.GetComponent<GameMain>();
	}
	
	// Update is called once per frame
	void Update ()
	{

	} // end Update
	
	void OnPauseGame()
	{
		// GameMain is looked up again if this message arrives before Start has run.
		if(gMain == null)
		{
			gMain = GameObject.Find("Player").GetComponent<GameMain>();
		}
		
		if(gMain == null)
		{
			return;
		}
		
		if(gMain.GameState == GM.PLAYING)
		{
			saveVelocity = rigidbody.velocity;
			saveAngularVelocity = rigidbody.angularVelocity;
			rigidbody.isKinematic = true;
		}
	} // end OnPauseGame
	
	void OnResumeGame()
	{
		if(gMain == null)
		{
			gMain = GameObject.Find("Player").GetComponent<GameMain>();
		}
		
		if(gMain == null)
		{
			return;
		}
		
		if(gMain.GameState == GM.PLAYING)
		{
			rigidbody.isKinematic = false;
			rigidbody.velocity = saveVelocity;
			rigidbody.angularVelocity = saveAngularVelocity;
			rigidbody.WakeUp();
		}
	} // end OnResumeGame
}
