using UnityEngine;

/// <summary>
/// Shows one randomly chosen loading tip and swaps it every 15 seconds, avoiding the tip stored
/// under "tippvolt" in PlayerPrefs.
/// </summary>
public class randomtippekterkepre : MonoBehaviour {
	
public GameObject[] tippek;//TANITÁSOK TÁROLÁSA
public int utolsotippvolt;//UTOLSÓ TIPP VISSZAOLVASVA
public int veletlen;
public float idozito;

public void Awake ()
{
	veletlen = Random.Range(0, tippek.Length);//RANDOMHOZ ELŐKERESÜNK EGY SZÁMOT
		utolsotippvolt = PlayerPrefs.GetInt("tippvolt");
		if (veletlen==utolsotippvolt) {//NE LEGYEN EGYMÁS UTÁN UGYANAZ
			// Index 0 becomes 1 and any other the one before it.
			if (veletlen==0) veletlen = 1;
			else veletlen--;
		}
		tippek[veletlen].SetActive(true);
		PlayerPrefs.SetInt("tippvolt", veletlen);//EZT EL IS MENTJÜK
}
void Update ()
{
	idozito += Time.deltaTime;
	if (idozito > 15) {//15 MP UTAN REFRESH
		tippek[veletlen].SetActive(false);
		utolsotippvolt = PlayerPrefs.GetInt("tippvolt");
		// On a repeat the tip stays hidden and the timer is not reset, so a new index is rolled
		// next frame until it differs.
		if (veletlen==utolsotippvolt) veletlen = Random.Range(0, tippek.Length);
		else {
			tippek[veletlen].SetActive(true);
			PlayerPrefs.SetInt("tippvolt", veletlen);
			idozito=0;
			}
	}
}
}
