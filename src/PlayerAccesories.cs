/*
 * Holds accessory objects and a spawn chance from 0 to 1; Start does nothing.
 */
using UnityEngine;

public class PlayerAccesories : MonoBehaviour
{
    public GameObject[] m_accesories;
    [Range(0.0f, 1.0f)] public float m_chanceOfSpawn;


	void Start ()
    {
	
	}
}
