using UnityEngine;

/// <summary>
/// An arrow in flight.
/// </summary>
public class ArrowObject : MonoBehaviour
{
}
