/*
 * Picks a costume for the player's team and for the opponent, both read from the Market.Store
 * singleton. It then creates a prefab at each child marker by name. "Player" and "Goal Keeper"
 * markers get random opponent player and keeper prefabs, turned half a turn about world up. "Ball"
 * markers get a random ball from the player's own team. Costume copies the generic keeper and
 * player arrays onto whichever costume it returns, so only the ball arrays differ between teams.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	
	public TeamCostume m_generic;
	public TeamCostume m_argentina;
	public TeamCostume m_brazil;
	public TeamCostume m_chile;
	public TeamCostume m_england;
	public TeamCostume m_france;
	public TeamCostume m_germany;
	public TeamCostume m_holand;
	public TeamCostume m_italy;
	public TeamCostume m_korea;
	public TeamCostume m_mexico;
	public TeamCostume m_russia;
	public TeamCostume m_spain;
	public TeamCostume m_usa;
	
	
	protected virtual TeamCostume Costume( TeamIds team  ){
		 
		// A team id with no case below leaves t null, and null is returned.
		TeamCostume t = null;
		
		switch(team){
		case TeamIds.Unknown:
			t = m_generic;
			break;
		case TeamIds.Argentina:
			t = m_argentina;
			break;
		case TeamIds.Brazil:
			t = m_brazil;
			break;
		case TeamIds.Chile:
			t = m_chile;
			break;
		case TeamIds.England:
			t = m_england;
			break;
		case TeamIds.France:
			t = m_france;
			break;
		case TeamIds.Germany:
			t = m_germany;
			break;
		case TeamIds.Holand:
			t = m_holand;
			break;
		case TeamIds.Italy:
			t = m_italy;
			break;
		case TeamIds.Korea:
			t = m_korea;
			break;
		case TeamIds.Mexico:
			t = m_mexico;
			break;
		case TeamIds.Russia:
			t = m_russia;
			break;
		case TeamIds.Spain:
			t = m_spain;
			break;
		case TeamIds.USA:
			t = m_usa;
			break;
	}//end switch

		if(t != null){
			// This writes into the shared costume object, so the copied arrays stay on it for
			// later calls; for Unknown it copies m_generic onto itself.
			t.keeper = m_generic.keeper;
			t.player = m_generic.player;
		}
		
		return t;
	}
	
	public GameObject[] Spawn (){
		
		// The result includes this object's own transform, so the spawns array has at least one
		// more slot than there are markers.
		Transform[] spawners = GetComponentsInChildren<Transform>();
		
		// Slots past count stay null. Example: the root plus two players, a keeper and a ball
		// gives 5 transforms, and 4 prefabs fill the first 4 slots.
		GameObject[] spawns = new GameObject[ spawners.Length ];
		
		int count = 0;
		Market.TeamTicket askTeam = Market.Store.GetInstance().Team;
		Market.TeamTicket oppTeam = Market.Store.GetInstance().Oponent;
		
		TeamCostume team = Costume( askTeam.TeamId );
		TeamCostume oponent = Costume(oppTeam.TeamId);
		
		for(int i = 0 ; i < spawners.Length; i ++){
			
			if(spawners[i].gameObject.name == "Player") {
					Debug.Log("【spawner】创建人墙------" + spawners[i].gameObject.name);
					// The integer overload of Random.Range excludes its upper bound, so any index
					// of the player array can be picked.
					spawns [count ++] = Instantiate( oponent.player[ Random.Range(0 , oponent.player.Length) ] , spawners[i].position , spawners[i].rotation  ) as GameObject;
					// count was already incremented, so count-1 is the object just created.
					spawns[count-1].transform.Rotate(new Vector3(0,180f,0) , Space.World );
			}
			else if(spawners[i].gameObject.name == "Goal Keeper") {
					Debug.Log("【spawner】创建守门员------" + spawners[i].gameObject.name);
					spawns [count ++] = Instantiate( oponent.keeper[ Random.Range(0 , oponent.keeper.Length) ] , spawners[i].position , spawners[i].rotation ) as GameObject;

					spawns[count-1].transform.Rotate(new Vector3(0,180f,0) , Space.World );
			}
			else if (spawners[i].gameObject.name == "Ball"){
					Debug.Log("【spawner】创建足球------" + spawners[i].gameObject.name);
					// The ball comes from the player's own team costume and keeps the marker's
					// rotation.
					spawns [count ++] = Instantiate( team.ball[ Random.Range(0 , team.ball.Length) ] , spawners[i].position , spawners[i].rotation  ) as GameObject;
			}
		}//end loop
		
		return spawns;
	}

	//-------
	// Use this for initialization
	void Start () {
		
	}
}
