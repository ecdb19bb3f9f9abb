/*
 * Drives a target that may drift inside a box and shatters when a ball hits it. On a ball trigger
 * it picks the tightest bonus ring that contains the hit and raises CollisionEnter. On the first
 * such hit it also breaks its children into loose physics pieces and plays its sound. FixedUpdate
 * moves the target until that first hit. OnDestroy removes the pieces, which no longer belong to
 * it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(Collider))]
public class Target : MonoBehaviour {
	
	/// <summary>
	/// Handlers receive the struck target, the bonus ring that matched, and the ball's collider.
	/// </summary>
	public delegate void CollisionHandler ( Target target , TargetBonus bonus , Collider other);
	public event CollisionHandler CollisionEnter;
	
	public Vector3 m_movementBoundsMin;
	public Vector3 m_movementBoundsMax;
	public Vector3 m_velocityMin;
	public Vector3 m_velocityMax;
	
	[Range(0f , 1f)]
	public float m_chanceOfMovement;
	
	public bool m_freezeMovementX;
	public bool m_freezeMovementY;
	public bool m_freezeMovementZ;
	
	public TargetBonus[] m_bonus;
	
	protected Vector3 m_velocity;
	protected bool m_collided;
	
	protected Transform[] m_childs;
	
	//----------------------
	
	private void Explode ( Collider other ){
		
		// Kept in a field so that OnDestroy can still reach the pieces after they are unparented
		// below.
		m_childs = GetComponentsInChildren<Transform>();
		
		foreach (Transform t in m_childs) {
			
			// GetComponentsInChildren includes this object's own transform, which is skipped here.
			if(t != transform){
				
				Collider c = t.GetComponent<Collider>();
				
				if(c != null) {

                    if(!c.enabled)
                        c.enabled = true;

                }else{
                    t.gameObject.AddComponent<BoxCollider>();
                }
				
				// Only pieces without a rigidbody of their own get the push. It sends them away
				// from the ball at 4 to 10 units per second; because the force mode is
				// VelocityChange, mass does not affect that speed.
				if(t.GetComponent<Rigidbody>( ) == null){
					
					Rigidbody rigid = t.gameObject.AddComponent<Rigidbody>();
					rigid.mass = 5f;
					
					Vector3 dir = transform.position - other.transform.position;
					Vector3 v = dir.normalized * Random.Range ( 4f , 10f  );
					
					rigid.AddForce( v  , ForceMode.VelocityChange );
				}
				
				// Once detached, a piece no longer moves with the target or dies with it.
				t.parent = null;
			}
		}//end loop
		
		
		// With its own collider off, the target gets no further trigger calls.
		if(collider!=null) collider.enabled = false;
		
	}

	private void FixedUpdate ()
	{
		if(!m_collided ){
			
			Transform t = transform;
			t.position += m_velocity * Time.fixedDeltaTime;
			
			Bounds rBounds = collider.bounds;
			
			// A component flips only while it points outward, so a target that has overshot a
			// bound turns back once rather than jittering. Example: bound max.x 5, bounds max.x
			// 5.1, velocity.x 2 gives -2, and the next step leaves it alone.
			if(rBounds.max.x >= m_movementBoundsMax.x	&& m_velocity.x > 0) m_velocity.x *= -1;
			if(rBounds.max.y >= m_movementBoundsMax.y	&& m_velocity.y > 0) m_velocity.y *= -1;
			if(rBounds.max.z >= m_movementBoundsMax.z	&& m_velocity.z > 0) m_velocity.z *= -1;
			
			if(rBounds.min.x <= m_movementBoundsMin.x	&& m_velocity.x < 0) m_velocity.x *= -1;
			if(rBounds.min.y <= m_movementBoundsMin.y	&& m_velocity.y < 0) m_velocity.y *= -1;
			if(rBounds.min.z <= m_movementBoundsMin.z	&& m_velocity.z < 0) m_velocity.z *= -1;
		}
	}

	private void OnDestroy ()
	{
		if(m_childs != null)
		foreach (Transform t in m_childs) {
			if(t != null) Destroy ( t.gameObject );
		}
	}
	
	private void OnTriggerEnter ( Collider other )
	{
		if(other.CompareTag("Ball") ){
			
			// The distance runs from the target's centre to the point on its collider bounds
			// nearest the ball.
			Vector3 pos = collider.ClosestPointOnBounds( other.transform.position);
			Vector3 dir = transform.position - pos;
			float distance = dir.magnitude;
			float closer = float.MaxValue;
			TargetBonus closerBonus = null;
			
			//至少找到一个bounds 目标
			for(int i = 0 ; i < m_bonus.Length ; i ++) {
				
				TargetBonus b = m_bonus[i];
				// Among the rings wide enough to contain the distance, the smallest radius wins.
				// Example: radii 0.5, 1 and 2 with a distance of 0.8 choose radius 1.
				if(distance <= b.radius && b.radius < closer){
					closer = b.radius;
					closerBonus = b;
				}
			}
			
			//得到碰撞体 反馈给场景的target
			if(closerBonus != null){
				// The event fires on every qualifying trigger, while the explosion and sound are
				// guarded by m_collided and happen once.
				if(CollisionEnter != null) CollisionEnter ( this , closerBonus , other );
				
				if(!m_collided){
					Explode ( other );
					
					audio.Play ();

					m_collided = true;
				}
			}
		}
	}
	
	private void Start ()
	{
		m_collided = false;
		m_velocity = Vector3.zero;
		
		// Each axis that is not frozen gets a speed in its min–max range and a random sign.
		if(Random.Range (0f , 1f) <= m_chanceOfMovement){
			
			if(!m_freezeMovementX){
				m_velocity.x = Random.Range ( m_velocityMin.x , m_velocityMax.x );
				// Random.Range(0, 2) returns 0 or 1, so the sign flips half the time.
				if(Random.Range (0 , 2) == 0) m_velocity.x *= -1f;
			}
			
			if(!m_freezeMovementY){
				m_velocity.y = Random.Range ( m_velocityMin.y , m_velocityMax.y );
				if(Random.Range (0 , 2) == 0) m_velocity.y *= -1;
			}
			
			if(!m_freezeMovementZ){
				m_velocity.z = Random.Range ( m_velocityMin.z , m_velocityMax.z );
				if(Random.Range (0 , 2) == 0) m_velocity.z *= -1;
			}
			
		}
	}

	private void Update ()
	{
	
	}
}

[System.Serializable]
public class TargetBonus{
	public float radius;
	public float multiplierScore = 1f;
	public float multiplierTime = 1f;
}
