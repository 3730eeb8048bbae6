/*
 * Start rolls once and sets one of ten reward flags, which OnTriggerEnter reads later to choose a
 * message and an effect prefab. Update finds the Player and Moduls objects by name while they are
 * unset, spins the question mark and its background, bobs them around the height saved in Start,
 * and counts down the lifetime. Rewards go to Player, to Moduls, or to the root of the touching
 * collider, and every reward also sends powerupReklam to Player.
 */
using UnityEngine;

/// <summary>
/// Floating question-mark bonus: Start picks one reward by weighted roll, Update animates and times
/// it out, touching a car part applies it.
/// </summary>
public class powerup : MonoBehaviour {
/// <summary>
/// Spin speed in degrees per second: the question mark turns forward and its background backward,
/// so 90 is a quarter turn each way per second.
/// </summary>
public float forgseb = 90f;
public float liftezes = 20f;
/// <summary>
/// This is both the bob amplitude above and below the start height and the numerator of the
/// per-frame step.
/// </summary>
public float liftezesmerteke = 1;

 /// <summary>
 /// Bob direction flags; Update keeps exactly one of them true, starting upward.
 /// </summary>
 public bool fel = true;	
 public bool le;

public Transform kerdojel;
public Transform kerdojelhatter;

/// <summary>
/// Public but overwritten in Start, so an inspector value has no effect.
/// </summary>
public float kerdojeleredetimagassaga;
	
    /// <summary>
    /// Lifetime in seconds; 360 lasts six minutes before the last second of shrinking and removal.
    /// </summary>
    public float idozito = 360;
    public bool idozitett = true;
    
    public	Transform powerupprefabspeed10;
    public	Transform powerupprefabspeed25;
    public	Transform powerupprefabspeed50;
    
    public	Transform powerupprefabdistance2x;
    public	Transform powerupprefabdistance3x;
    public	Transform powerupprefabdistance5x;
    
    public	Transform powerupprefabfarmingtime5;
    public	Transform powerupprefabfarmingtime10;
    public	Transform powerupprefabfarmingtime25;
    
    public	Transform powerupprefabrefuell;
    
    public bool morespeed10;
    /// <summary>
    /// Each weight is a band width on the roll. With defaults speed10 covers rolls 0 to 20, 21
    /// values, because roll 0 also lands there. The last band loses one value, because Random.Range
    /// never returns maxaranyszam. A zero weight makes a later test repeat the one before it, so
    /// that reward is skipped.
    /// </summary>
    public int morepower10aranyszam = 20;
    public bool morespeed25;
    public int morepower25aranyszam = 10;
    public bool morespeed50;
    public int morepower50aranyszam = 2;
    
    public bool distance2x;
    public int distance2xaranyszam = 20;
    public bool distance3x;
    public int distance3xaranyszam = 10;
    public bool distance5x;
    public int distance5xaranyszam = 2;
    
     public bool farmingtime5;
     public int farmingtime5aranyszam = 20;
     public bool farmingtime10;
     public int farmingtime10aranyszam = 10;
     public bool farmingtime25;
     public int farmingtime25aranyszam = 1;
     
     public bool instantrefuel;
     public int instantrefuelaranyszam = 20;
     
     
     
     

 	/// <summary>
 	/// Both are rewritten in Start; they are public only so the roll can be seen in the inspector.
 	/// </summary>
 	public int veletlen;
 	public int maxaranyszam;
 	
      /// <summary>
      /// Left empty, these are found by name in Update; while one is missing, messages to it are
      /// skipped.
      /// </summary>
      public GameObject playerObj;
   public GameObject modulObj;
	
	
	
void Start(){
		// Only the question mark's height is stored; the background copies its y on each bob step.
		kerdojeleredetimagassaga = kerdojel.position.y;
		
	 	// Weights sum to 115 with defaults; veletlen is 0 to 114.
	 	maxaranyszam = morepower10aranyszam + 
		morepower25aranyszam + 
		morepower50aranyszam + 
		distance2xaranyszam + 
		distance3xaranyszam  +
		distance5xaranyszam + 
		farmingtime5aranyszam +
		farmingtime10aranyszam +
		farmingtime25aranyszam +
		instantrefuelaranyszam;
		
		// The integer overload excludes the upper bound, so with defaults the roll is 0 to 114.
		veletlen = Random.Range (0, maxaranyszam);
		
// Each later test overrides the earlier flag, leaving the last band the roll exceeds. Bands use
// strict >, so the boundary value belongs to the lower reward: roll 20 gives speed10, 21 gives
// speed25.
if (veletlen >= 0  )
		morespeed10 = true;	
		
// With defaults, rolls 21 to 30 give speed25.
if (veletlen > morepower10aranyszam  ) {
		morespeed10 = false;
		morespeed25 = true;	}
		
// With defaults only rolls 31 and 32 reach speed50.
if (veletlen > morepower10aranyszam + morepower25aranyszam  ) {
		morespeed25 = false;
		morespeed50 = true;	}
		
if (veletlen > morepower10aranyszam + 
		morepower25aranyszam + 
		morepower50aranyszam  
		) {
		morespeed50 = false;
		distance2x = true;	}
		
// With defaults, distance3x covers rolls 53 to 62 and distance5x only 63 and 64.
if (veletlen > morepower10aranyszam + 
		morepower25aranyszam + 
		morepower50aranyszam + distance2xaranyszam  ) {
		distance2x = false;
		distance3x = true;	}
		
if (veletlen > morepower10aranyszam + 
		morepower25aranyszam + 
		morepower50aranyszam + 
		distance2xaranyszam + distance3xaranyszam ) {
		distance3x = false;
		distance5x = true;	}
		
if (veletlen > morepower10aranyszam + 
		morepower25aranyszam + 
		morepower50aranyszam  +
		distance2xaranyszam + 
		distance3xaranyszam  +
		distance5xaranyszam  ) {
		distance5x = false;
		farmingtime5 = true;	}

if (veletlen > morepower10aranyszam + 
		morepower25aranyszam + 
		morepower50aranyszam  +
		distance2xaranyszam + 
		distance3xaranyszam  +
		distance5xaranyszam  +farmingtime5aranyszam) {
		farmingtime5 = false;
		farmingtime10 = true;	}
// With defaults farmingtime25 is reached only by roll 95.
if (veletlen > morepower10aranyszam + 
		morepower25aranyszam + 
		morepower50aranyszam  +
		distance2xaranyszam + 
		distance3xaranyszam  +
		distance5xaranyszam  +farmingtime5aranyszam+
		farmingtime10aranyszam 
		) {
		farmingtime10 = false;
		farmingtime25 = true;	}

// With defaults rolls 96 to 114 give instant refuel.
if (veletlen > morepower10aranyszam + 
		morepower25aranyszam + 
		morepower50aranyszam  +
		distance2xaranyszam + 
		distance3xaranyszam  +
		distance5xaranyszam  +farmingtime5aranyszam+
		farmingtime10aranyszam + farmingtime25aranyszam
		) {
		farmingtime25 = false;
		instantrefuel = true;	}

		
}

	
void Update () {





       // Searches every frame until found, and GameObject.Find only returns active objects.
       if (playerObj == null) playerObj = GameObject.Find("Player");
       if (modulObj == null) modulObj = GameObject.Find("Moduls");
	
		kerdojel.transform.Rotate (0,forgseb*Time.deltaTime,0);
		kerdojelhatter.transform.Rotate (0,-forgseb*Time.deltaTime,0);

		// The final step can pass the limit by up to one step before the direction flips on the
		// next frame.
		if (fel ){
			// Bobs between the start height plus and minus liftezesmerteke, switching direction at
			// each end.
			if (kerdojeleredetimagassaga + liftezesmerteke > kerdojel.position.y) {
			Vector3 kerdojelPos = kerdojel.position;
			// Equivalent to adding liftezesmerteke/liftezes each frame: 1/20 = 0.05 units per
			// frame, frame-rate dependent.
			kerdojelPos.y = (kerdojel.position.y*liftezes+liftezesmerteke)/liftezes;
			kerdojel.position = kerdojelPos;
			
			Vector3 hatterPos = kerdojelhatter.position;
			// Set after kerdojel moves, so the background stays at the same height as the question
			// mark.
			hatterPos.y = (kerdojel.position.y);
			kerdojelhatter.position = hatterPos;
			}
			else { fel = false; le = true;
		}
		}
		
		if (le ){
			if (kerdojel.position.y > kerdojeleredetimagassaga - liftezesmerteke) {
			Vector3 kerdojelPos = kerdojel.position;
			// Mirror of the upward step: with defaults it lowers the mark by 0.05 each frame until
			// it is below the start height minus 1.
			kerdojelPos.y = (kerdojel.position.y*liftezes-liftezesmerteke)/liftezes;
			kerdojel.position = kerdojelPos;
			
			Vector3 hatterPos = kerdojelhatter.position;
			hatterPos.y = (kerdojel.position.y);
			kerdojelhatter.position = hatterPos;
			}
			else { le = false; fel = true;
		}
		}


    
        // Counts down even when idozitett is off, but only then can it shrink or destroy the
        // object.
        idozito -= Time.deltaTime;
        
        // If idozitett is off, the bonus stays until it is collected.
        if (idozitett) {
        
        // During the last second the scale shrinks by 2 per second before removal.
        if (idozito < 1) transform.localScale -= new Vector3 (2,2,2) * Time.deltaTime;
        
        // Destroy is deferred, so the shrink above may run one more time during the same frame.
        if (idozito < 0.001f)   Destroy (gameObject);


}

	}	
	
	
	     /// <summary>
	     /// The enabled check below matters because Unity still delivers trigger messages to a
	     /// disabled component.
	     /// </summary>
	     void OnTriggerEnter(Collider other) {


     // Only one flag is true after Start, so exactly one reward branch fires; each sends its
     // message then spawns the matching effect prefab. The touched bonus is disabled, so another
     // car part entering before its Destroy is done takes nothing.
     if (other.gameObject.CompareTag ("carparts") && enabled) {
     
         if (morespeed10) { 
         // If Player has not been found yet, the reward message is lost but the bonus is still
         // used up.
         if (playerObj) playerObj.SendMessage ("extraSpeed10",  SendMessageOptions.DontRequireReceiver );
         if (playerObj) playerObj.SendMessage ("powerupReklam",  SendMessageOptions.DontRequireReceiver );
              // Without a position argument the effect spawns where the prefab itself is placed,
              // not at the bonus.
              Instantiate(powerupprefabspeed10);
              // Destroy takes effect at the end of the frame, so the rest of this method still
              // runs, up to the disable at the end.
              Destroy (gameObject);
         }

         if (morespeed25) { 
         if (playerObj) playerObj.SendMessage ("extraSpeed25",  SendMessageOptions.DontRequireReceiver );
         if (playerObj) playerObj.SendMessage ("powerupReklam",  SendMessageOptions.DontRequireReceiver );
              Instantiate(powerupprefabspeed25);
              Destroy (gameObject);
         }
         if (morespeed50) { 
         if (playerObj) playerObj.SendMessage ("extraSpeed50",  SendMessageOptions.DontRequireReceiver );
         if (playerObj) playerObj.SendMessage ("powerupReklam",  SendMessageOptions.DontRequireReceiver );
              Instantiate(powerupprefabspeed50);
              Destroy (gameObject);
         }

         if (distance2x) { 
         // Sending to the root reaches the top-level object of the vehicle, whichever tagged part
         // touched the bonus.
         other.transform.root.SendMessage ("extraDistance2x",  SendMessageOptions.DontRequireReceiver );
         if (playerObj) playerObj.SendMessage ("powerupReklam",  SendMessageOptions.DontRequireReceiver );
              Instantiate(powerupprefabdistance2x);
              Destroy (gameObject);
         }
         if (distance3x) { 
         other.transform.root.SendMessage ("extraDistance3x",  SendMessageOptions.DontRequireReceiver );
         if (playerObj) playerObj.SendMessage ("powerupReklam",  SendMessageOptions.DontRequireReceiver );
              Instantiate(powerupprefabdistance3x);
              Destroy (gameObject);
         }
         if (distance5x) { 
         other.transform.root.SendMessage ("extraDistance5x",  SendMessageOptions.DontRequireReceiver );
         if (playerObj) playerObj.SendMessage ("powerupReklam",  SendMessageOptions.DontRequireReceiver );
              Instantiate(powerupprefabdistance5x);
              Destroy (gameObject);
         }


         if (farmingtime5) { 
         // Farming time goes to the Moduls object, distance to the tractor (its moveDisplay); the rest go to Player.
         if (modulObj) modulObj.SendMessage ("farmingTime5",  SendMessageOptions.DontRequireReceiver );
         if (playerObj) playerObj.SendMessage ("powerupReklam",  SendMessageOptions.DontRequireReceiver );
              Instantiate(powerupprefabfarmingtime5);
              Destroy (gameObject);
         }
         
         if (farmingtime10) { 
         if (modulObj) modulObj.SendMessage ("farmingTime10",  SendMessageOptions.DontRequireReceiver );
         if (playerObj) playerObj.SendMessage ("powerupReklam",  SendMessageOptions.DontRequireReceiver );
              Instantiate(powerupprefabfarmingtime10);
              Destroy (gameObject);
         }
         
         if (farmingtime25) { 
      if (modulObj) modulObj.SendMessage ("farmingTime25",  SendMessageOptions.DontRequireReceiver );
         if (playerObj) playerObj.SendMessage ("powerupReklam",  SendMessageOptions.DontRequireReceiver );
              Instantiate(powerupprefabfarmingtime25);
              Destroy (gameObject);
         }
         
         
         if (instantrefuel) { 
         if (playerObj) playerObj.SendMessage ("instantRefuell",  SendMessageOptions.DontRequireReceiver );
         if (playerObj) playerObj.SendMessage ("powerupReklam",  SendMessageOptions.DontRequireReceiver );
              Instantiate(powerupprefabrefuell);
              Destroy (gameObject);
         }
         // Disabling also stops Update, so no more spinning or countdown runs before removal.
         enabled = false;
         
         
         
         
         
         
  }
  
  
  
  
  
  
  
  
  
	}
	
	
}
