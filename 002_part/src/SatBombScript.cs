using UnityEngine;

/// <summary>
/// The satellite bomb of levels 1 and 2: it does what the fireball bomb does.
/// </summary>
[System.Serializable]
public class SatBombScript : FireballBombScript
{
}
