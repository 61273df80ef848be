using UnityEngine;

/// <summary>
/// The zone that lightswitch2 watches; it behaves as enemyspawn3, with its own recharge.
/// </summary>
[System.Serializable]
public class enemyspawn4 : enemyspawn3 
{
}
