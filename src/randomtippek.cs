using UnityEngine;


public class randomtippek : MonoBehaviour {

public GameObject [] tippek;

public int veletlen;
public float idozito ;

void Awake () {
 
veletlen = Random.Range (0, tippek.Length) ; //egyet bekapcsolunk
      // Avoids repeating the last shown tip; index 0 becomes 1 and any other the one before it,
      // which needs at least two tips.
      if (veletlen == PlayerPrefs.GetInt("tippvolt")) {
      if (veletlen == 0) veletlen = 1;
           else veletlen--;
    }


        tippek[veletlen].SetActive (true); 
         PlayerPrefs.SetInt("tippvolt",veletlen);  
}
void LateUpdate () {

idozito += Time.deltaTime;
 // Every 8 seconds rotates the tip. On a repeat roll nothing is shown and idozito stays above 8,
 // so it retries next frame.
 if (idozito > 8) {
    tippek[veletlen].SetActive (false); //kikapcsol
    veletlen = Random.Range (0, tippek.Length) ; //egyet bekapcsolunk
    
        if (veletlen == PlayerPrefs.GetInt("tippvolt")) {
            veletlen = Random.Range (0, tippek.Length) ;
             } 
            else { 
    	    tippek[veletlen].SetActive (true); 
             PlayerPrefs.SetInt("tippvolt",veletlen);  
      idozito = 0;
     	       }  
   }
}

}
