/*
 * Rotates a collectible. On any trigger entry it awards coinValue through GameMain once, hides its
 * mesh, optionally spawns a particle prefab, plays a sound and logs an analytics event.
 * FixedUpdate counts time while captured and shows the coin again after respawnTime.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {

	public GameMain gMain;
	public float respawnTime;
	public string coinName;
	public float coinRotateSpeed = 10.0f;
	public bool bCaptured;
	public bool bEnableParticle = true;
	public float elapsedRestSecond;
	public int coinValue;
	private AudioSource CaptureSound;
	private MeshRenderer mrenderer;

	// Use this for initialization
	void Start () {
		elapsedRestSecond = 0.0f;

		if(GameObject.Find("Player") != null) {
			gMain = GameObject.Find("Player").GetComponent<GameMain>();
		}
		mrenderer = GetComponent<MeshRenderer>();
		CaptureSound = GetComponent<AudioSource>();
		// Particles are turned off for screen widths 480 and 320.
		if(Screen.width == 480 || Screen.width == 320) {
			bEnableParticle = false;
		}
	}

	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3 (0, 1, 0), coinRotateSpeed * Time.deltaTime);
	}

	void FixedUpdate() {
		if(bCaptured == true)
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
			elapsedRestSecond = (elapsedRestSecond + Time.deltaTime);
			if(elapsedRestSecond > respawnTime) {
				Respawn();
			}
		}
	}
	void Respawn() {
		bCaptured = false;
		elapsedRestSecond = 0.0f;
		if(mrenderer) {
			mrenderer.enabled = true;
		}
	}

	void SetCaptured() {
		// The bCaptured guard stops repeated triggers from awarding the coin twice before it
		// respawns.
		if(bCaptured == false) {
			gMain.AwardTapPoints(coinValue);
			bCaptured = true;
			enableParticle();
			playCaptureSound();
			if(mrenderer) {
				mrenderer.enabled = false;
			}
			string eventName = string.Format ("practice_coin");
			FlurryAndroid.logEvent (eventName, false);

			// Starting from 0, captures one to nine count up and the tenth shows an interstitial
			// and resets the counter.
			if(gMain.capturedCoin >= 9) {
				gMain.ShowAdmobIntersitial("practice_coin");
				gMain.capturedCoin = 0;
			}
			else {
				gMain.capturedCoin++;
			}
		}
	}
	void playCaptureSound() {
		if(CaptureSound) {
			CaptureSound.PlayOneShot(CaptureSound.clip);
		}
	}
	void enableParticle() {
		if(bEnableParticle) {
			Object.Instantiate(Resources.Load("prefabs/Bonus01-coin", typeof(GameObject)), this.transform.position, Quaternion.identity);
		}
	}
	
	public void OnTriggerEnter(Collider other) {
		SetCaptured();
	}
}
