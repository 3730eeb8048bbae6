/*
 * Drops a clone of the powerup at a random spot around this object whenever the timer runs past
 * its period, after a downward raycast finds terrain below that spot; nothing happens until
 * isStart is set.
 */
using UnityEngine;

[System.Serializable]
public class droprandompowerups : MonoBehaviour
{
    public Transform powerup;
    public bool idozitett;
    public float ido;
    public float idozites=120;
    public bool ledob;
    public bool ledobhat;
    public Vector3 veletlenhely;
    public RaycastHit hit;


    public bool isStart = false;


    // Use this for initialization
    public virtual void Start()
    {
       
    }

    // Update is called once per frame
    public virtual void LateUpdate()
    {
        if (!isStart) return;
        if (idozitett)
        {
            ido += Time.deltaTime;

            // With the default idozites of 120, a drop is requested about two minutes after the
            // timer last reset, and the request stays set until a spot is accepted.
            if (ido > idozites)
                ledob = true;

        }
        if (ledob)
        {


            veletlenhely = new Vector3(Random.Range(-215f, 215f), 0, Random.Range(-215f, 215f));
            if (!ledobhat)
            {
                Vector3 down = transform.TransformDirection(Vector3.down);
                // A failed cast retries next frame with a new offset; resetting ido here makes the
                // next drop wait a full period.
                if (Physics.Raycast(transform.position + veletlenhely, down, out hit, 70) && hit.transform.tag == "terrain")
                {
                    ledobhat = true;
                    ido = 0;
                }
                else
                    ledobhat = false;
            }
            if (ledobhat)
            {


                // Spawns at the offset point itself, not at hit.point.
                Instantiate(powerup, transform.position + veletlenhely, transform.rotation);
                ledob = false;
                ledobhat = false;
            }



        }
    }


}
