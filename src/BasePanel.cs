using UnityEngine;

/// <summary>
/// Base of every panel that GameNavigationController pushes and pops.
/// </summary>
public class BasePanel : MonoBehaviour {

}
