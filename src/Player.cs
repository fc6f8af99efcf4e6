using UnityEngine;

/// <summary>
/// The type of GameManager.player.
/// </summary>
public class Player {

}
