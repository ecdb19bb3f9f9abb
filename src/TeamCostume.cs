/*
 * Serializable holder of prefab arrays for a team's player, ball and keeper.
 */
using System;
using UnityEngine;

[Serializable]
public class TeamCostume
{
	public GameObject[] player;

	public GameObject[] ball;

	public GameObject[] keeper;
}
