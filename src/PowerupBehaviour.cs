/*
 * If the Power powerup is equipped when Start runs, spawns m_fire at this position with the
 * prefab's own rotation. The clone is parented here so it follows this object.
 */
using UnityEngine;

public class PowerupBehaviour : MonoBehaviour
{

    [SerializeField] protected GameObject m_fire;

	void Start ()
    {
        Market.PowerupTicket power = Market.Store.GetInstance().FindPowerup(PowerupIds.Power);
        if (power != null)
        {
            if (Market.Store.GetInstance().IsEquipped(power))
            {
                GameObject clon;
                clon = (GameObject)Instantiate(m_fire, this.transform.position, m_fire.transform.rotation);
                clon.transform.parent = transform;
            }
        }
    }
}
