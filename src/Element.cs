using UnityEngine;

/// <summary>
/// A piece on the board; the board's own logic is not part of these scripts.
/// </summary>
public class Element : MonoBehaviour {
}
