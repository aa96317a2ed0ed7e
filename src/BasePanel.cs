using UnityEngine;

/// <summary>
/// Base of every panel that GameNavigationController opens.
/// </summary>
public class BasePanel : MonoBehaviour
{
}
