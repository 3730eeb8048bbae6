/*
 * Reads GameMain.enableBanner from the Player object. While it is true, felso_sor sits 92 local
 * units lower; while it is false, felso_sor sits at its recorded position. The position is set at
 * start and changed again only when the flag flips.
 */
using UnityEngine;

public class IngameBannerHelper : MonoBehaviour
{
	public GameObject felso_sor;
	private GameMain gMain;
    private Vector3 oldPos;
   
	private float offset;
	
	private bool oldBannerEnable =true;
	

	private void Start()
	{
		if (felso_sor)
		{
			offset = 92f;
			GameObject player = GameObject.Find("Player");
			if (player)
			{
                // Recorded before any shift, so turning the flag off restores the unshifted
                // position.
                oldPos = new Vector3(felso_sor.transform.localPosition.x,
                                     felso_sor.transform.localPosition.y,
                                     felso_sor.transform.localPosition.z);
			
				this.gMain = player.GetComponent<GameMain>();
				oldBannerEnable=gMain.enableBanner;
				if (gMain.enableBanner)
				{
					felso_sor.transform.localPosition = new Vector3(felso_sor.transform.localPosition.x, felso_sor.transform.localPosition.y - this.offset, felso_sor.transform.localPosition.z);
				}
				else
				{
					felso_sor.transform.localPosition = new Vector3(oldPos.x, oldPos.y, oldPos.z);
				}
			}

		}
	}

	private void Update()
	{
		// Comparing with the last seen value stops the 92-unit shift from being subtracted again
		// every frame. If Player or felso_sor was missing at start, gMain stays null and nothing
		// happens here.
		if (this.gMain && gMain.enableBanner != oldBannerEnable)
		{
            oldBannerEnable = gMain.enableBanner;
            if (gMain.enableBanner)
            {
                felso_sor.transform.localPosition = new Vector3(felso_sor.transform.localPosition.x, felso_sor.transform.localPosition.y - this.offset, felso_sor.transform.localPosition.z);
            }
            else
            {
                felso_sor.transform.localPosition = new Vector3(oldPos.x, oldPos.y, oldPos.z);
            }
		}
		
		
	}
}
