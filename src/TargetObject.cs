using UnityEngine;

/// <summary>
/// A target in the field that arrows hit.
/// </summary>
public class TargetObject : MonoBehaviour
{
}
