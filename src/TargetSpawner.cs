/*
 * Creates a random number of targets, between m_minCount and m_maxCount. Each is placed at a
 * random offset from the centre of m_area, with a random sign on each axis. Frozen axes are pinned
 * to the spawner's own position. A target is moved up to 16 times to clear earlier targets. One
 * that still overlaps is destroyed and leaves a null slot in the returned array.
 */
using UnityEngine;

public class TargetSpawner : MonoBehaviour {
	
	public Collider m_area;
	public GameObject[] m_targets;
	
	public bool m_freezeX;
	public bool m_freezeY;
	public bool m_freezeZ;
	
	public Vector3 m_minimun;
	public int m_minCount = 1;
	public int m_maxCount = 1;
	
	
	//-----------------

	protected bool Intersects ( GameObject target , Target[] list  ){
		
		for(int i = 0 ; i < list.Length ; i ++){
			if(list[i] != null && list[i] != target){
				// Compares axis-aligned collider bounds, skipping empty slots and the object
				// itself.
				if(target.collider.bounds.Intersects( list[i].collider.bounds)){
					return true;
				}
			}
		}
		
		return false;
	}
	
	public Target[] Spawn ( ){
		
		// The integer overload excludes its upper bound, hence the +1. Example: min 1 and max 3
		// give 1, 2 or 3.
		int count = Random.Range( m_minCount  , m_maxCount + 1);
		
		if(count <= 0) return null;
		
		Target[] list = new Target[ count ];
		
		for(int i = 0 ; i < count ; i++){
			
			GameObject t = Instantiate( m_targets[ Random.Range( 0 , m_targets.Length) ] , transform.position , transform.rotation ) as GameObject;
			
			int tries = 0;
			do {
				
				Vector3 mid = m_area.bounds.center;
				Vector3 rnd = Vector3.zero;
				
				// The upper limit is half the area size minus half the target size, which keeps
				// the target inside the area. Example: area width 10 and target width 2 give up to
				// 4, so the target's edges stay within ±5 of the centre.
				rnd.x = Random.Range(m_minimun.x , m_area.bounds.size.x * .5f  - t.collider.bounds.size.x * .5f ) ;
				rnd.y = Random.Range(m_minimun.y , m_area.bounds.size.y * .5f - t.collider.bounds.size.y * .5f  ) ;
				rnd.z = Random.Range(m_minimun.z , m_area.bounds.size.z * .5f - t.collider.bounds.size.z * .5f ) ;
				
				if ( Random.Range (0 , 2) == 0 ) rnd.x *= -1f;
				if ( Random.Range (0 , 2) == 0 ) rnd.y *= -1f;
				if ( Random.Range (0 , 2) == 0 ) rnd.z *= -1f;
				
				mid += rnd;
				
				if(m_freezeX){
					// A frozen axis replaces the random offset with the spawner's own coordinate.
					mid.x = transform.position.x;
				}
				
				if(m_freezeY){
					mid.y = transform.position.y;
				}
				
				if(m_freezeZ){
					mid.z = transform.position.z;
				}
				
				t.transform.position = mid;
				
				tries ++;
			} while (Intersects ( t , list ) && tries < 16  );
			
			// A target still overlapping after 16 tries is destroyed and its slot stays null.
			if(Intersects ( t , list )){
				Destroy ( t );
			}
			else {
				// Slots are filled in order, so each new target is tested only against the ones
				// already placed.
				list [i] = t.GetComponent <Target> ();
			}
			
		}//end loop
		
		return list;
	}
}
