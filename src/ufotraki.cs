/*
 * Drives a vehicle along its own forward axis and steers it toward the hova transform. Its
 * distance to the object tagged "traktor" picks a speed band and the mesh set shown. Awake finds
 * the target by the tag in elsocelpontneve, caches the transform and leaves every part on the ures
 * mesh, matching LOD0 starting true. Each LateUpdate then waits for a tractor, adjusts speed,
 * moves, turns, and swaps meshes only when the band changes. Collisions with the tractor cut speed
 * and play a sound.
 */
using UnityEngine;

public class ufotraki : MonoBehaviour {

	public Transform targetedplayer;
	
	public Transform thisTransform;

	public Transform hova;
	public Transform ittvoltam;

	public float speed = 10.5f;
	public float maxSpeedgyorsabb = 10.5f;
	public float maxSpeedlassabb = 9f;
	public float gyorsulas = 0.5f;
	public float kezdosebesseg = 0.1f;
	
	public float kerekforgsebnulla;
	
	
	public int rotationSpeed = 1;
		
	public Transform hatsokerek;
	public Transform elsosokerek;
		
	public bool megallj = false;
	public bool grounded = false;
	
	public float kozeli = 45f;
	public float tavoli = 75f;
	
	
	public string elsocelpontneve = "ufotrakicel";
	
	
	public GameObject alaptest;
	public GameObject alapbalhatsokerek;
	public GameObject alapjobbhatsokerek;
	public GameObject alapjobbelsokerek;
	public GameObject alapbalelsokerek;
	public GameObject alapdriver;
	public GameObject alapbura;
	
	// LOD2 = közeli
	public Mesh lodkozeltest;
	public Mesh lodkozelbalhatsokerek;
	public Mesh lodkozeljobbhatsokerek;
	public Mesh lodkozeljobbelsokerek;
	public Mesh lodkozelbalelsokerek;
	public Mesh lodkozeldriver;
	public Mesh lodkozelbura;
	
	// LOD1 = távoli 3d modell
	public Mesh lodtavoltest;
	public Mesh lodtavolbalhatsokerek;
	public Mesh lodtavoljobbhatsokerek;
	public Mesh lodtavoljobbelsokerek;
	public Mesh lodtavolbalelsokerek;
	public Mesh lodtavoldriver;
	public Mesh lodtavolbura;
	
	// LOD0 = üres
	public Mesh ures;
	
	public bool LOD0 = true;
	public bool LOD1 = false;
	public bool LOD2 = false;
	
	
	public GameObject utkozeshang;
	
	public bool megvanatraki = false;


	public void Awake ()
	{
		// ha nincs megadva cél, tag alapján keresi meg
		if(!hova) hova = GameObject.FindGameObjectWithTag(elsocelpontneve).transform;	
		
		

	
	// saját maga
		thisTransform = transform;
		
		// LOD1 = távoli
		alaptest.GetComponent<MeshFilter>().mesh = lodtavoltest;
		alapbalhatsokerek.GetComponent<MeshFilter>().mesh = lodtavolbalhatsokerek;
		alapjobbhatsokerek.GetComponent<MeshFilter>().mesh = lodtavoljobbhatsokerek;
		alapbalelsokerek.GetComponent<MeshFilter>().mesh = lodtavolbalelsokerek;
		alapjobbelsokerek.GetComponent<MeshFilter>().mesh = lodtavoljobbelsokerek;
		alapbura.GetComponent<MeshFilter>().mesh = lodtavolbura;
		alapdriver.GetComponent<MeshFilter>().mesh = lodtavoldriver;
	
		 // Only the band closer than kozeli - 10 ever adds to speed, so the vehicle starts slow
		 // and speeds up only once the tractor is that close.
		 speed = kezdosebesseg;
		 
		 
		// LOD0 = üres
		alaptest.GetComponent<MeshFilter>().mesh = ures;
		alapbalhatsokerek.GetComponent<MeshFilter>().mesh = ures;
		alapjobbhatsokerek.GetComponent<MeshFilter>().mesh = ures;
		alapjobbelsokerek.GetComponent<MeshFilter>().mesh = ures;
		alapbalelsokerek.GetComponent<MeshFilter>().mesh = ures;
		alapbura.GetComponent<MeshFilter>().mesh = ures;
		alapdriver.GetComponent<MeshFilter>().mesh = ures; 
		
		
		// If no tractor exists yet, targetedplayer stays null and LateUpdate keeps searching for
		// one every frame.
		if(GameObject.FindWithTag("traktor"))
		{
			targetedplayer = GameObject.FindWithTag("traktor").transform;
			megvanatraki = true;
		}
		

		 
	
	}
	
	
	
	
	public void LateUpdate () {
		
		
		
		// megkeresi, ha nem létezik
		if(targetedplayer == null)
		{
			if(GameObject.FindWithTag("traktor"))
			{
				targetedplayer = GameObject.FindWithTag("traktor").transform;
				megvanatraki = true;
			}
		}
		
		
		else
		{
		
		
		// At exactly kozeli (45 by default) neither the speed blocks nor the mesh blocks match,
		// because they test strictly below or above; only movement and steering run.
		float tavg3 = (targetedplayer.position - thisTransform.position).magnitude;

		if(tavg3 < kozeli && tavg3 >= kozeli - 10)
		{

			// Inside kozeli, down to kozeli - 10, the speed is capped at maxSpeedgyorsabb; the wheels
			// spin in proportion to speed.
			hatsokerek.transform.Rotate(speed * Time.deltaTime * 50, 0, 0);
			elsosokerek.transform.Rotate(speed * Time.deltaTime * 50, 0, 0);
			
			
		
			if(speed > maxSpeedgyorsabb) speed = maxSpeedgyorsabb;
		}
		
		// Closer than kozeli - 10 (35 by default) it speeds up by gyorsulas per frame, not per
		// second.
		if(tavg3 < kozeli - 10)
		{


			hatsokerek.transform.Rotate(speed * Time.deltaTime * 50, 0, 0);
			elsosokerek.transform.Rotate(speed * Time.deltaTime * 50, 0, 0);
			
		
			 speed += gyorsulas;
			 if(speed > maxSpeedgyorsabb) speed = maxSpeedgyorsabb;
 
		}
		
		// Between kozeli and tavoli it slows until no longer above maxSpeedlassabb, e.g. 10.5
		// drops to 9 after three frames at 0.5.
		if(tavg3 > kozeli)
		{
			hatsokerek.transform.Rotate(speed * Time.deltaTime * 50, 0, 0);
			elsosokerek.transform.Rotate(speed * Time.deltaTime * 50, 0, 0);
					
					
			if(speed > maxSpeedlassabb) speed -= gyorsulas;

		}
		
		// Beyond tavoli it keeps slowing until it stops at 0.
		if(tavg3 > tavoli)
		{
		
			// Beyond tavoli the tavg3 > kozeli block also runs, so above maxSpeedlassabb the speed
			// falls by two steps per frame, e.g. 10.5 to 9.5 with gyorsulas 0.5.
			speed -= gyorsulas;
			if(speed < 0 ) speed = 0;
			

		}
		
		// megallj brakes by gyorsulas per frame on top of any band, and it also stops the steering
		// below, so the vehicle coasts straight until speed reaches 0.
		if(megallj)
		{
			speed -= gyorsulas;
			if(speed < 0 ) speed = 0;
		}
		
		
		
		
		
		
			// speed is in units per second here, while the bands change it per frame, so how fast
			// it ramps depends on frame rate.
			thisTransform.position = thisTransform.position + thisTransform.forward * speed * Time.deltaTime;
			
		
		if(!megallj)
		{
			// Steers toward hova, not toward the player; the player's distance only sets speed and
			// detail.
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.LookRotation (hova.position - thisTransform.position), rotationSpeed * Time.deltaTime);
		}
			
			
		// LOD0 = üres
		if(tavg3 > tavoli && !LOD0)
		{
		
			

			// The LOD flags let each mesh swap happen only once, on the frame the distance crosses
			// into a new band, instead of assigning seven meshes every frame.
			alaptest.GetComponent<MeshFilter>().mesh = ures;
			alapbalhatsokerek.GetComponent<MeshFilter>().mesh = ures;
			alapjobbhatsokerek.GetComponent<MeshFilter>().mesh = ures;
			alapjobbelsokerek.GetComponent<MeshFilter>().mesh = ures;
			alapbalelsokerek.GetComponent<MeshFilter>().mesh = ures;
			alapbura.GetComponent<MeshFilter>().mesh = ures;
			alapdriver.GetComponent<MeshFilter>().mesh = ures;
			

			LOD0 = true;
			LOD1 = false;
			LOD2 = false;
		}
			
			// LOD1 = közeli és távoli határ között
		if(tavg3 > kozeli && tavg3 < tavoli && !LOD1)
		{

			
			
			// This band is strictly between kozeli and tavoli. At exactly tavoli no band matches,
			// so the previous meshes stay.
			alaptest.GetComponent<MeshFilter>().mesh = lodtavoltest;
			alapbalhatsokerek.GetComponent<MeshFilter>().mesh = lodtavolbalhatsokerek;
			alapjobbhatsokerek.GetComponent<MeshFilter>().mesh = lodtavoljobbhatsokerek;
			alapbalelsokerek.GetComponent<MeshFilter>().mesh = lodtavolbalelsokerek;
			alapjobbelsokerek.GetComponent<MeshFilter>().mesh = lodtavoljobbelsokerek;
			alapbura.GetComponent<MeshFilter>().mesh = lodtavolbura;
			alapdriver.GetComponent<MeshFilter>().mesh = lodtavoldriver;
				
			LOD0 = false;
			LOD1 = true;
			LOD2 = false;
		}
		
		// LOD2 = közeli 
		if(tavg3 < kozeli && !LOD2)
		{

		
			// Closer than kozeli the near meshes are used, including the kozeli - 10 zone where
			// the vehicle speeds up.
			alaptest.GetComponent<MeshFilter>().mesh = lodkozeltest;
			alapbalhatsokerek.GetComponent<MeshFilter>().mesh = lodkozelbalhatsokerek;
			alapjobbhatsokerek.GetComponent<MeshFilter>().mesh = lodkozeljobbhatsokerek;
			alapbalelsokerek.GetComponent<MeshFilter>().mesh = lodkozelbalelsokerek;
			alapjobbelsokerek.GetComponent<MeshFilter>().mesh = lodkozeljobbelsokerek;
			alapbura.GetComponent<MeshFilter>().mesh = lodkozelbura;
			alapdriver.GetComponent<MeshFilter>().mesh = lodkozeldriver;
				
			LOD0 = false;
			LOD1 = false;
			LOD2 = true;
		}
		

	}

		
		
	}
	 
 public void OnCollisionEnter(Collision other)
{
	if(other.gameObject.CompareTag("traktor"))
	{
	

		// Each collision with the tractor keeps 97.5% of the speed, e.g. 10 becomes 9.75.
		speed *= 0.975f;
		
		// utkozeshang needs an AudioSource component. Play restarts the clip on every new contact
		// with the tractor.
		utkozeshang.audio.Play();
	}
		
}

 public void OnCollisionExit(Collision other)
{
}
	
	

	
public void OnTriggerEnter(Collider other)
{
	
}
	

	
	
	

}
