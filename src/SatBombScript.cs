using UnityEngine;

/// <summary>
/// The satellite bomb of levels 1 and 2: it does what the fireball bomb does, and at level 3 it
/// replaces itself with the flamingo, as BombScript does, which carries the chain on.
/// </summary>
[System.Serializable]
public class SatBombScript : FireballBombScript
{
    public GameObject flamingo;

    public override void FixedUpdate() {
        if (FallingMonkey.level == 3)
            BombScript.TurnIntoFlamingo(this, flamingo, monkeyObject, C1L2R3);
        base.FixedUpdate();
    }
}
