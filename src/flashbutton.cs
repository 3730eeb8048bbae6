/*
 * Makes fuelButton's UIImageButton target pulse once per frame, stepping its alpha by 0.1 down to
 * 0 and back up to 1, so a full cycle takes about twenty frames.
 */
using UnityEngine;

public class flashbutton : MonoBehaviour {

    public GameObject fuelButton;
    bool bFuelAlphaUp2 = false;

    private float FuelAlpha2 = 1.0f;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        UIImageButton uibtn = fuelButton.GetComponent<UIImageButton>();
        // Nothing changes on a frame when fuelButton has no UIImageButton; only the last alpha
        // written in a frame takes effect.
        if (uibtn)
        {
            uibtn.target.alpha = 1.0f;
            if (!bFuelAlphaUp2)
            {
                FuelAlpha2 -= 0.1f;
                if (FuelAlpha2 < 0.0f)
                {
                    FuelAlpha2 = 0.0f;
                    bFuelAlphaUp2 = true;
                }
            }
            else
            {
                FuelAlpha2 += 0.1f;
                if (FuelAlpha2 > 1.0f)
                {
                    FuelAlpha2 = 1.0f;
                    bFuelAlphaUp2 = false;
                }
            }
            uibtn.target.alpha = FuelAlpha2;

        }
	}
}
