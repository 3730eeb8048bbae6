/*
 * Drives a flying saucer through a loop of randomly chosen jobs, using public boolean flags as a
 * state machine that LateUpdate checks every frame in a fixed order. Once three crew members have
 * boarded through OnTriggerEnter, or the parked ship sees the tractor come near, it waits one
 * second, climbs above its spot and calls Randommission, which raises one mission flag and sets
 * the target point hova. Each mission block flies toward hova with Mozog and acts once within 1.5
 * units. It then sets lebeg, so that after a one-second hover Randommission draws the next job.
 * After more than three counted jobs the ship hides at a random spot, while the crew mission lands
 * and spawns three crew members whose return restarts the loop.
 */
using UnityEngine;

public class ufo : MonoBehaviour {

	public GameObject ufoanim;
	/// <summary>
	/// f is the transform that is actually moved and turned, and every distance to hova is measured
	/// from it; ufoanim holds the animations and spins against the lights.
	/// </summary>
	public Transform f;
	/// <summary>
	/// Seats for the boarded crew members: OnTriggerEnter snaps each one here and parents it to the
	/// seat so it travels with the ship.
	/// </summary>
	public Transform grey1pos;
	public Transform grey2pos;
	public Transform grey3pos;
	
	public GameObject fenyek;
	
	public GameObject tractorbeam;
	public Transform tehen;
	/// <summary>
	/// Sheep prefab spawned by the drop mission; the sheep being lifted is tracked in
	/// kiszemeltbirka.
	/// </summary>
	public Transform birka;
	
	
	
	// kiszemelt birka
	public GameObject kiszemeltbirka; 
	
//--------------mission--hez---------------------

									
	
	
	public int missioncounter = 0; // mission counter, egy bizonyos szám után a küldetésezés végétért és elbújik
	public int missionnumber; // random mission száma
	
	public bool missionbocitfelvesz = false;
	public bool missionbocitpottyant = false;
	public bool missionbaritfelvesz = false;
	public bool missionbaritpottyant = false;
	public bool missiontrakitscan = false;
	public bool missionufonautak = false;
	
	/// <summary>
	/// Cargo flags, true while a cow or sheep is on board; pick-up jobs end at once when already
	/// set, and drop jobs end at once when clear.
	/// </summary>
	public bool nalamaboci = false;
	public bool nalamabari = false;
	public bool toapasztva = false;
	
	public bool ufonautak = false;
	
	public bool missiontester = false;
	
	
	public bool elbujik = false;
	/// <summary>
	/// Hiding spots for mission 10; an empty array makes Random.Range(0, 0) return 0 and the index
	/// throw.
	/// </summary>
	public Transform[] buvohelyek;
	public bool landinghide = false;
	public bool landinganimhide = false;
	
	
//-------------------------------------------
	
	
	
	public bool grey1 = false;
	public bool grey2 = false;
	public bool grey3 = false;
	
	public GameObject ufonauta1;
	public GameObject ufonauta2;
	public GameObject ufonauta3;
	
	/// <summary>
	/// Crew members currently seated, kept so the departure wait can destroy them after one second.
	/// </summary>
	public GameObject ufonauta1torolheto;
	public GameObject ufonauta2torolheto;
	public GameObject ufonauta3torolheto;
	
	
	
	/// <summary>
	/// True while parked and waiting for the crew; the boarding check runs only then and clears it
	/// when departure starts.
	/// </summary>
	public bool all = true;
	public bool szall = false;
	public bool felszall = false;
	public bool lebeg = false;
	public bool leszallt = false;
	public bool landing = false;
	public bool landinganim = false;
	
	public bool figyel = false;
	
	/// <summary>
	/// Drop points for cows and sheep; like buvohelyek, an empty array makes the random index
	/// throw.
	/// </summary>
	public Transform[] waypints; // waypointok, ahova lerakja az állatokat
	
	
	public float scantime; // scannelés ideje(csak egy változó)
	
	/// <summary>
	/// Hover countdown; on expiry it is reset to 1, not to the Inspector value.
	/// </summary>
	public float lebegido = 1f; // lebegés ideje
	public float forgseb = 90f; // forgás ideje
	public float sebesseg = 40f; // ufo sebessége
	public float kanyarodas = 10f; // fordulás sebessége
	
	public float varakozoido = 0f; // végéig kell még várnia, amíg elmenne
	public float landingtime = 1.7f; // idő a lehajóhoz
	public float hanginditasido; // hangoindítási ideje
	
	public float repmagassag = 12f; // magasság amivel kell repüllönie
	public float distance3 = 100f; // hova vektor távlsága az ufótól

	public bool lepakol = false;
	public bool varakozik = false;
	
	public Vector3 hova; // ahova kell mennie vektor
	
	public Vector3 rejtekhely;
	
	
	
	public void Awake () {
		
		
		// Starting target 12 units above the ship, so distance3 has a meaningful value from the
		// first frame.
		hova = f.position + new Vector3(0, 12, 0);
		
		
	}
	
	public void LateUpdate () {
	
		
		// Recomputed first each frame, so every block below compares against the current hova
		// unless it changes hova and recomputes distance3 itself.
		distance3 = (hova - f.position).magnitude;
	
		if(all == true)
		{
			// All three crew aboard: play the departure animation at 1.5x speed, turn on the
			// lights and start the one-second wait.
			if(grey1 == true && grey2 == true && grey3 == true)
			{
				grey1 = false;
				grey2 = false;
				grey3 = false;
				
				ufoanim.animation.Play("elszall");
				ufoanim.animation["elszall"].speed = 1.5f;
				
				varakozik = true;
				fenyek.SetActive(true);
				all = false;
			}
		}
		
		if(lebeg == true)
		{
			// Every finished or skipped job passes through this one-second hover before
			// Randommission chooses the next one.
			lebegido -= Time.deltaTime;
			if(lebegido <= 0)
			{
				lebeg = false;
				lebegido = 1;
				Randommission();
			}
		}
		
		if(varakozik == true)
		{
			// The timer keeps adding while at most 1, so the second check fires in the frame it
			// crosses 1, e.g. 0.99 + 0.02 = 1.01.
			if(varakozoido <= 1)
			{
				audio.mute = false;
				varakozoido += Time.deltaTime;
			}
				
			if(varakozoido >= 1)
			{
				if(ufonauta1torolheto)	Destroy(ufonauta1torolheto);
				if(ufonauta2torolheto)	Destroy(ufonauta2torolheto);
				if(ufonauta3torolheto)	Destroy(ufonauta3torolheto);
				varakozoido = 0;
				hova = f.position + new Vector3(0, repmagassag, 0);
				distance3 = (hova - f.position).magnitude;
				felszall = true;
				varakozik = false;
			}
		}
		
		if(felszall == true)
		{
		
			Forog();
				
			audio.mute = false;
			// Climbs along its own up axis until it is within 1.5 units of hova, which the wait set
			// repmagassag above the takeoff spot.
			f.position = f.position + f.up * sebesseg * Time.deltaTime;
			
			if (distance3 < 1.5f)
			{
				// Clears every mission flag before the draw, so only the newly chosen mission
				// runs.
				missionbocitfelvesz = false;
				missionbocitpottyant = false;
				missionbaritfelvesz = false;
				missionbaritpottyant = false;
				missiontrakitscan = false;
				missionufonautak = false;
				Randommission();
				felszall = false;
				szall = true;
			}
		}
		
		// szall only keeps the sound on and the lights spinning; the actual flying is done by the
		// mission blocks.
		if(szall == true)
		{
			audio.mute = false;
			Forog();
		}
		
		
		
		
		
		
		if(missionbocitfelvesz == true)
		{
			// A cow is already on board, so there is nothing to pick up and the job ends with a
			// hover.
			if(nalamaboci == true)
			{
				lebeg = true;
				missionbocitfelvesz = false;
			}
			
			if(nalamaboci == false)
			{
				if(distance3 > 1.5f) Mozog();
				
				if(distance3 < 1.5f)
				{
					// The cow is found by the name the drop mission gives its spawns;
					// Randommission removed its rigidbody, so it can be raised by setting its
					// position.
					float distancetoboci = (GameObject.Find("ufostehenfekszik").transform.position - f.position).magnitude;
					
					if(!tractorbeam.active) tractorbeam.SetActive(true);
					
					// Lifts the cow 10 units per second until it is within 2 units of the ship,
					// where it counts as taken aboard.
					if(distancetoboci > 2)
					{
						float hegy = GameObject.Find("ufostehenfekszik").transform.position.y + 10 * Time.deltaTime;
						Vector3 vektorhegyek = GameObject.Find("ufostehenfekszik").transform.position;
						vektorhegyek.y = hegy;
						GameObject.Find("ufostehenfekszik").transform.position = vektorhegyek;
					}
					
					if(distancetoboci < 2)
					{
						Destroy(GameObject.Find("ufostehenfekszik"));
						nalamaboci = true;
						tractorbeam.SetActive(false);
						lebeg = true;
						missionbocitfelvesz = false;
						missioncounter++;
					}
				}
			}
		}
		
		
		if(missionbocitpottyant == true)
		{
			if(nalamaboci == false)
			{
				lebeg = true;
				missionbocitpottyant = false;
			}
			
			if(nalamaboci == true)
			{
				if(distance3 > 1.5f) Mozog();
				
				if(distance3 < 1.5f)
				{
					if(!tractorbeam.active) tractorbeam.SetActive(true);
					
					// The cow spawns 2 units below the ship's own transform and is renamed, so a
					// later pick-up mission can find it again.
					Transform spawnedtehen = (Transform)Instantiate(tehen, transform.position - new Vector3(0, 2, 0), tehen.transform.rotation);
					spawnedtehen.name = "ufostehenfekszik";
					
					nalamaboci = false;
					
					tractorbeam.SetActive(false);
					
					lebeg = true;
					missionbocitpottyant = false;
					missioncounter++;
				}
			}
		}
		
		
		if(missionbaritfelvesz == true)
		{
			if(nalamabari == true)
			{
				lebeg = true;
				missionbaritfelvesz = false;
			}
			
			if(nalamabari == false)
			{
				if(distance3 > 1.5f) Mozog();
				
				if(distance3 < 1.5f)
				{
					if(!tractorbeam.active) tractorbeam.SetActive(true);
					// Falls back to any object named birka when the chosen reference is missing or
					// already destroyed.
					if(!kiszemeltbirka) kiszemeltbirka = GameObject.Find("birka");
					
					float distancebari = (kiszemeltbirka.transform.position - f.position).magnitude;
					
					if(distancebari > 2)
					{
						float hegy2 = kiszemeltbirka.transform.position.y + 10 * Time.deltaTime;
						Vector3 vektorhegyek2 = kiszemeltbirka.transform.position;
						vektorhegyek2.y = hegy2;
						kiszemeltbirka.transform.position = vektorhegyek2;
					}
					
					else
					{
						Destroy(kiszemeltbirka);
						nalamabari = true;
						tractorbeam.SetActive(false);
						lebeg = true;
						missionbaritfelvesz = false;
						missioncounter++;
					}
				}
			}
		}
		
		
		if(missionbaritpottyant == true)
		{
			if(nalamabari == false)
			{
				lebeg = true;
				missionbaritpottyant = false;
			}
			
			if(nalamabari == true)
			{
				if(distance3 > 1.5f) Mozog();
				
				if(distance3 < 1.5f)
				{
					if(!tractorbeam.active) tractorbeam.SetActive(true);
					
					// Named birka so mission 2 can pick it up again; unlike the cow, it takes the
					// ship's rotation instead of the prefab's.
					Transform spawnedbirka = (Transform)Instantiate(birka, transform.position - new Vector3(0, 2, 0), transform.rotation);
					spawnedbirka.name = "birka";
					
					nalamabari = false;
					
					tractorbeam.SetActive(false);
					
					missionbaritpottyant = false;
					lebeg = true;
					missioncounter++;
				}
			}
		}
		
		
		
		if(missiontrakitscan == true)
		{	
			
			
			// Aims 18 units above the tractor and refreshes that point every frame, replacing the
			// 12-unit target set by Randommission, so the ship follows a moving tractor.
			if(distance3 > 1.5f)
			{
				Mozog();
				hova = GameObject.FindWithTag("traktor").transform.position + new Vector3(0, 18, 0);
			}
			
			if(distance3 < 1.5f)
			{
				if(!tractorbeam.active) tractorbeam.SetActive(true);
				// Scan time grows only while within 1.5 units; once it passes 5 seconds, the beam
				// goes off and the job ends.
				scantime += Time.deltaTime;
				hova = GameObject.FindWithTag("traktor").transform.position + new Vector3(0, 18, 0);
			}
			
			
			if(scantime > 5)
			{
				tractorbeam.SetActive(false);
				missiontrakitscan = false;
				scantime = 0;
				missioncounter++;
				lebeg = true;
				missioncounter++;
			}
		}
		
		
		
		if(missionufonautak == true)
		{
			
			// odarepül a leszállóhely fölé
			if(!landing && !landinganim)
			{
				distance3 = (hova - f.position).magnitude;
				
				if(distance3 > 1.5f) Mozog();
				
				if(distance3 < 1.5f)
				{
					// Second stage: the target drops to the landing waypoint itself, 12 units
					// lower, and landing mode then descends straight down to it.
					hova = GameObject.Find("ufowaypoints6").transform.position;
					distance3 = (hova - f.position).magnitude;
					 
					landing = true;
				}
				
			}
			
			
			
			// landing to the ground modell
			if(landing && !landinganim)
			{
				if(distance3 > 2)
				{
				
					Vector3 leszallopos = f.position;
					// Sinks at half the flying speed along world y, keeping only the y and w parts
					// of the rotation while it descends.
					leszallopos.y = f.position.y - (sebesseg / 2 * Time.deltaTime);
					f.position = leszallopos;
					
					Quaternion leszallorot = f.rotation;
					leszallorot.x = 0;
					f.rotation = leszallorot;
					leszallorot = f.rotation;
					leszallorot.z = 0;
					f.rotation = leszallorot;
				}
				
				// Within 2 units the descent stops and the landing-animation phase begins.
				if(distance3 < 2)
				{
					landing = false;
					landinganim = true;
					
					tractorbeam.SetActive(false);
				}
			}
			
			
			
			
			// landing animation
			if(landinganim)
			{
				// Play is called every frame of this phase; the 1.7-second landingtime countdown
				// decides when the phase ends.
				ufoanim.animation.Play("all");
				
				if(landingtime > 0) landingtime -= Time.deltaTime;
				
				
				if(landingtime < 0)
				{
				
					
					audio.mute = true;
					landingtime = 1.7f;
					
					grey1 = false;
					grey2 = false;
					grey3 = false;
					all = true;
					szall = false;
					landinganim = false;
					
					
					//spawning the ufonauta
					f.transform.position = hova;
					// After snapping onto the waypoint, each crew member spawns 5 to 14 units away
					// on x and z, for example at an offset of (7.2, 0.5, 12.9).
					Instantiate(ufonauta1, transform.position + new Vector3(Random.Range(5f, 14f), 0.5f, Random.Range(5f, 14f)), ufonauta1.transform.rotation);
					Instantiate(ufonauta2, transform.position + new Vector3(Random.Range(5f, 14f), 0.5f,  Random.Range(5f, 14f)), ufonauta2.transform.rotation);
					Instantiate(ufonauta3, transform.position + new Vector3(Random.Range(5f, 14f), 0.5f,  Random.Range(5f, 14f)), ufonauta3.transform.rotation);
					
					// Instantiate names its copies "<name>(Clone)", so these lookups depend on the
					// prefabs being named grey1 to grey3.
					GameObject.Find("grey1(Clone)").GetComponent<greys>().egybolahajora = true;
					GameObject.Find("grey2(Clone)").GetComponent<greys>().egybolahajora = true;
					GameObject.Find("grey3(Clone)").GetComponent<greys>().egybolahajora = true;
					
					missionufonautak = false;
				}
			}
		}
		
		
		
		
		
		
		
		// elbújás
		if(elbujik)
		{
			if(!landinghide && !landinganimhide)
			{
				// Same two-stage approach as the crew landing: first to 16 units above the hiding
				// spot, then straight down onto rejtekhely.
				distance3 = (hova - f.position).magnitude;
				
				if(distance3 > 1.5f) Mozog();
				
				if(distance3 < 1.5f)
				{
					hova = rejtekhely;
					distance3 = (hova - f.position).magnitude;
					 
					landinghide = true;
				}
			}
			
			
			if(landinghide && !landinganimhide)
			{
				if(distance3 > 2)
				{
				
					Vector3 rejtekpos = f.position;
					rejtekpos.y = f.position.y - (sebesseg / 2 * Time.deltaTime);
					f.position = rejtekpos;
					
					Quaternion rejtekrot = f.rotation;
					rejtekrot.x = 0;
					f.rotation = rejtekrot;
					rejtekrot = f.rotation;
					rejtekrot.z = 0;
					f.rotation = rejtekrot;
				}
				
				if(distance3 < 2)
				{
					landinghide = false;
					landinganimhide = true;
					
					tractorbeam.SetActive(false);
				}
			}
			
			// landing animation
			if(landinganimhide)
			{
				ufoanim.animation.Play("all");
				
				if(landingtime > 0) landingtime -= Time.deltaTime;
				
				
				if(landingtime < 0)
				{
				
					
					audio.mute = true;
					landingtime = 1.7f;
					
					// Parked again with all set and figyel on, so it stays put until the tractor
					// comes close or the crew flags fill.
					all = true;

					figyel = true; //hogy látszodjon figyelés
					
					szall = false;
					landinganimhide = false;
					
					f.transform.position = hova;
					
					elbujik = false;
				}
			}
		}
		
		
		

		if(figyel)
		{
			// Under 20 units from the object tagged traktor, it departs exactly as after boarding:
			// animation, lights, one-second wait, climb.
			float farsodistance = (GameObject.FindGameObjectWithTag("traktor").transform.position - f.position).magnitude;
			
			if(farsodistance < 20)
			{
				audio.mute = false;
				ufoanim.animation.Play("elszall");
				ufoanim.animation["elszall"].speed = 1.5f;
				
				varakozik = true;
				fenyek.SetActive(true);
				all = false;
				
				figyel = false;
			}
		}
		
		
		
		
		
		
		// this is for test what ever
		if(missiontester)
		{
			// Test switch: forces the crew-landing mission in place of whatever was running,
			// aiming 12 units above ufowaypoints6.
			missionbocitfelvesz = false;
			missionbocitpottyant = false;
			missionbaritfelvesz = false;
			missionbaritpottyant = false;
			missiontrakitscan = false;
			missionufonautak = true;
			missiontester = false;
			
			missionufonautak = true;
			hova = GameObject.Find("ufowaypoints6").transform.position + new Vector3(0, 12, 0);
		}
		
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	public void Randommission()
	{
		tractorbeam.SetActive(false);
	
		// Once the counter exceeds 3, for example at 4, it resets and mission 10 sends the ship
		// into hiding; otherwise the integer Random.Range yields 0 to 6.
		if(missioncounter > 3)
		{
			missioncounter = 0;
			missionnumber = 10;
		}
		
		else missionnumber = Random.Range(0, 7);
		
		// With a cow already aboard, number 0 is changed to 4, and the later check for 4 catches
		// it, so the job becomes a tractor scan.
		if(missionnumber == 0) 
		{
			if(!nalamaboci)
			{
				missionbocitfelvesz = true;
				// The target sits 12 units above the lying cow; removing its rigidbody keeps
				// physics from moving it while it is lifted.
				hova = GameObject.Find("ufostehenfekszik").transform.position + new Vector3(0, 12, 0);
				Destroy(GameObject.Find("ufostehenfekszik").rigidbody);			
			}
			else missionnumber = 4;
		}
		
		if(missionnumber == 1) 
		{
			missionbocitpottyant = true;
			hova = waypints[Random.Range(0, waypints.Length)].transform.position + new Vector3(0, 12, 0);
		}
		
		if(missionnumber == 2) 
		{
			missionbaritfelvesz = true;
			// With a sheep already on board the job ends at once, and no sheep on the ground is touched.
			if(!nalamabari)
			{
				// Takes the first object named birka; if none exists, Find gives null and the next
				// line throws.
				kiszemeltbirka = GameObject.Find("birka");
				Destroy(kiszemeltbirka.GetComponent("birka")); 
				Destroy(kiszemeltbirka.rigidbody);
				hova = kiszemeltbirka.transform.position + new Vector3(0, 12, 0);
			}
		}
		
		if(missionnumber == 3) 
		{
			missionbaritpottyant = true;
			hova = waypints[Random.Range(0, waypints.Length)].transform.position + new Vector3(0, 12, 0);
		}
		
		// Numbers 4 and 5 both mean a tractor scan, giving it 2 chances in 7 plus any redirected
		// mission 0.
		if(missionnumber == 4 || missionnumber == 5) 
		{
			missiontrakitscan = true;
			hova = GameObject.FindWithTag("traktor").transform.position + new Vector3(0, 12, 0);
		}
		
		if(missionnumber == 6) 
		{
			missionufonautak = true;
			hova = GameObject.Find("ufowaypoints6").transform.position + new Vector3(0, 12, 0);
		}
		
		if(missionnumber == 10)
		{
			elbujik = true;
			// The ship first flies to 16 units above the chosen spot, and the hide block later
			// lowers it onto rejtekhely.
			rejtekhely = buvohelyek[Random.Range(0, buvohelyek.Length)].position;
			hova = rejtekhely + new Vector3(0, 16, 0);
		}
		
		// The mission blocks after this call in the same frame compare against the new target.
		distance3 = (hova - f.position).magnitude;
		
	}
	
	
	public void Forog ()
	{
		// Lights and model turn in opposite directions at forgseb degrees per second; 90 gives a
		// quarter turn each second.
		fenyek.transform.Rotate(0, forgseb * Time.deltaTime, 0);
		ufoanim.transform.Rotate(0, -forgseb * Time.deltaTime, 0);
		
	}
	
	
	public void Mozog()
	{
		// Always moves along its current facing, then turns kanyarodas*dt of the way toward hova,
		// so it curves in; at 10 and 60 fps that is about 17% of the remaining angle per frame.
		f.position = f.position + f.forward * sebesseg * Time.deltaTime;
		f.rotation = Quaternion.Slerp(f.rotation, Quaternion.LookRotation(hova - f.position), kanyarodas * Time.deltaTime);
	}
	
	
	
	
	
	 // a visszaérkező ufonautákat beülteti a hajóba

	 public void OnTriggerEnter(Collider other)
	{
		// Called when a collider enters this object's trigger; each tag seats its crew member,
		// sets fullstop on its greys script and parents it to the seat.
		if(other.gameObject.CompareTag("grey1"))
	 	{
		 	other.gameObject.transform.position = grey1pos.position;
		 	other.gameObject.transform.rotation = grey1pos.rotation;
			other.gameObject.GetComponent<greys>().fullstop = true;
			other.gameObject.GetComponent<greys>().transform.parent = grey1pos;
			
			ufonauta1torolheto = other.gameObject;
		 
			
	 		// LateUpdate's departure check waits for all three of these flags together while all
	 		// is set.
	 		grey1 = true;
		}
		
		
		if(other.gameObject.CompareTag("grey2"))
	 	{
		 	other.gameObject.transform.position = grey2pos.position;
		 	other.gameObject.transform.rotation = grey2pos.rotation;
		 	other.gameObject.GetComponent<greys>().fullstop = true;
		 	other.gameObject.GetComponent<greys>().transform.parent = grey2pos;
		
			ufonauta2torolheto = other.gameObject;
			
	 		grey2 = true;
		}
		
		if(other.gameObject.CompareTag("grey3"))
	 	{
		 	other.gameObject.transform.position = grey3pos.position;
		 	other.gameObject.transform.rotation = grey3pos.rotation;
		 	other.gameObject.GetComponent<greys>().fullstop = true;
		 	other.gameObject.GetComponent<greys>().transform.parent = grey3pos;
		
			ufonauta3torolheto = other.gameObject;
			
	 		grey3 = true;
		}
		
		
		
		
		
	}
	
	
}
