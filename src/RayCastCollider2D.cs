using UnityEngine;

// Held By Shape; No Member Is Called
public class RayCastCollider2D : MonoBehaviour
{
}
