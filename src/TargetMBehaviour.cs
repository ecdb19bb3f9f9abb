/*
 * Extends Game so that kicks can come with targets. On each SpawnKick a random spawner may create
 * targets, and the mode subscribes to their CollisionEnter events. A target's first hit is
 * recorded in m_targetHits and passed to TargetCollisionEnter_Once, which calls the empty
 * BonusAnimation hook. DestroyKick destroys the current targets, and RestartKick clears the hit
 * record.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class TargetMBehaviour : Game {

	public TargetSpawner[] m_targetSpawners;
	
	[Range(0f  ,1f )]
	public float m_targetChance;
	
	protected List<Target> m_targets;
	protected List<Target> m_targetHits;
	
	protected virtual void BonusAnimation ( TargetBonus bonus , Collider other ){
		
	}
	
	protected override void DestroyKick ()
	{
		base.DestroyKick ();
		
		if(m_targets != null){
			foreach(Target t in m_targets){
				// Destroying a target runs its OnDestroy, which also removes its detached pieces.
				Destroy ( t.gameObject);
			}
			m_targets.Clear ();
		}
		
	}
	
	public override void RestartKick ()
	{
		base.RestartKick ();
		
		m_targetHits.Clear ();
	}
	
	protected virtual TargetSpawner SelectSpawner ( ){
		
		return m_targetSpawners[ Random.Range ( 0 , m_targetSpawners.Length  )   ];
		
	}
	
	protected override void SpawnKick ()
	{
		base.SpawnKick ();
		
		// Random.Range is drawn first; the length check keeps SelectSpawner from indexing an empty
		// array.
		if(Random.Range (0f , 1f ) <= m_targetChance && m_targetSpawners.Length > 0){
			
			Target[] targets = SelectSpawner().Spawn();
			
			// Spawn returns null for a zero count, and leaves null slots for targets it could not
			// place.
			if(targets != null){
				for(int i = 0 ; i < targets.Length ; i ++){
					if(targets[i] != null){
						m_targets.Add( targets[i]);
						targets[i].CollisionEnter += TargetCollisionEnter_Physics;
					}
				}
			}
		}
	}
	
	protected override void Start ()
	{
		// Both lists must exist before SpawnKick or RestartKick use them, so they are created
		// ahead of base.Start.
		m_targets = new List<Target>();
		m_targetHits = new List<Target>();
		
		base.Start ();
	}

	//正确版本, 碰到目标之后值 做一些奖励动画
	protected virtual void TargetCollisionEnter_Once ( TargetBonus bonus , Collider other ){
		BonusAnimation ( bonus  , other);
	}
	
	//通过物理状态得到目标 但只有在第一次物理状态才处理 否则不做处理
	private void TargetCollisionEnter_Physics ( Target target , TargetBonus bonus , Collider other ){
		
		// Target raises its event on every trigger, so this check counts each target at most once.
		if(!WasTargetHit ( target)){
			m_targetHits.Add ( target );
			TargetCollisionEnter_Once ( bonus , other );
		}
		

	}

	//得到是否击中了目标 击中返回true 否则返回false
	protected virtual bool WasTargetHit ( ){
	
		
		// Reports whether any target has been hit since the last RestartKick.
		if(m_targetHits.Count == 0){
			return false;
		}
		
		return true;
	}
	
	protected virtual bool WasTargetHit ( Target target ){
		
		if(target!=null){
			
			foreach(Target t in m_targetHits){
				if(target == t) return true;
			}
			
		}
		return false;
	}
	
}//end class
