/*
 * Moves the grid object up every frame by scrollspeed world units per second. Once its local y
 * reaches maxy, it jumps back to where it started, so the list loops.
 */
using UnityEngine;

public class CreditListHelper : MonoBehaviour {
	
	public GameObject grid;
	private Vector3 GridStartPos;
	
	public float scrollspeed =10.0f;
	public float maxy=1000.0f;
	// Use this for initialization
	void Start () {
		
		// Captured once, so every wrap returns to this same place.
		GridStartPos=new Vector3(grid.transform.position.x,grid.transform.position.y,grid.transform.position.z);
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		grid.transform.position= new Vector3(grid.transform.position.x,grid.transform.position.y+ Time.deltaTime*scrollspeed,grid.transform.position.z );
		
		if(grid.transform.localPosition.y>=maxy)
		{
			grid.transform.position= new Vector3(GridStartPos.x,GridStartPos.y,GridStartPos.z);
		}
		
		
		
	}
}
