using UnityEngine;

// Side The Shape Slides From And Where Its Slide Stops
public class ShapeControl : MonoBehaviour
{
	public ShapeDirection shapeDirection;
	public Vector3 hitPoint;
}
