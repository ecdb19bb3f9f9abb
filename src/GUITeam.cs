using System;
using UnityEngine;

/// <summary>
/// One team of TeamDisplay: its id, shown name, lock icon, scroll item and picture.
/// </summary>
[Serializable]
public class GUITeam
{
    public TeamIds m_teamId;

    public string m_name;

    public GameObject lockObj;

    public GameObject teamObj;

    public GameObject m_texture;
}
