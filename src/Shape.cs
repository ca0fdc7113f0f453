/*
 * Builds a shape's mesh and trigger collider from an outline, then ray-casts from each collider
 * vertex along the shape's direction to find how far it can slide toward the goal at the world
 * origin. GenerateShape must run first: it creates or fetches the renderer, filter and collider
 * and reads the ShapeControl that later methods use. It ends in RandomRotate, which calls
 * UpdateColliders, so minDistanceToGoal, canMoveToGoal and ShapeControl.hitPoint are set on
 * creation. SetGoal reuses the object as the goal outline.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using ClipperLib;
using Vectrosity;

// Shape GameObject Holds Mesh And PolyGon and is place inside level
public class Shape : MonoBehaviour
{
	private MeshRenderer meshRenderer;
	private MeshFilter meshFilter;
	[HideInInspector]
	public PolygonCollider2D polygonCollider2D;
	private ShapeControl shapeControl;
	private VectorLine line;

	public RayCastCollider2D[] rayCastColliders;
	/// <summary>
	/// World-space collider vertices, shared between the update methods and MakeRayCasts, which
	/// indexes into them, so they must be filled before any ray is cast.
	/// </summary>
	Vector2[] colliderVerts;
	/// <summary>
	/// Distance the shape may travel, capped by LevelManager.minDistanceToShape, or the full
	/// distance to the origin when the special update finds the way clear.
	/// </summary>
	public float minDistanceToGoal;
	public bool canMoveToGoal;

	// Sets Shape To Goal Shape
	public void SetGoal(GoalState pGoalState)
	{
		// reduce opacity by half to acount for EdgeCollider Display
		SetAlpha (0.5f);	

		// Deletes PolyGon And Mesh To Simulate Shape
		Destroy (polygonCollider2D);
		// True when currentLevel+1 is a multiple of 5 above 5, e.g. currentLevel 9 or 14; only
		// then are the mesh components removed as well. UpdateColliders uses the same test.
		if ((GameManager.Instance ().currentLevel + 1) % 5 == 0 && GameManager.Instance().currentLevel+1 > 5)
		{
			Destroy (meshRenderer);
			Destroy (meshFilter);
		}
		// Sets Sortlayer behind all other Layers
		SetSortLayer (1);

		// Overrides the 0.5 set above; VISIBLE and FADE give 0.4, NONE gives 0, and any other
		// value keeps 0.5.
		switch (pGoalState) 
		{
		case GoalState.VISIBLE:
			SetAlpha (0.4f);
			break;
		case GoalState.NONE:
			SetAlpha (0f);
			break;
		case GoalState.FADE:
			SetAlpha (0.4f);
			break;
		}
	}

	public void MakeFade()
	{
		// Tweens alpha from 0.4 to 0 over 0.5 seconds through SetAlpha, starting after the level's
		// swipe time.
		LeanTween.value (gameObject, SetAlpha, 0.4f, 0f, 0.5f).setEase(LeanTweenType.easeOutSine).setDelay(LevelManager.Instance().swipeTime);
	}

	private Color temp;
	public void SetAlpha(float pAlpha)
	{
		// Color is a struct, so it is copied, changed and written back; assigning temp.a alone
		// would not reach the material.
		temp = meshRenderer.material.color;
		temp.a = pAlpha;
		meshRenderer.material.color = temp;
	}

	// Sets Shape UI Sprite
	public void SetMaterial(Material pMaterial)
	{
		meshRenderer.material = pMaterial;
	}

	// Sets Shape UI Color
	public void SetColor(Color pColor)
	{
		meshRenderer.material.color = pColor;
	}

	// Sets Shape UI Sortlayer
	public void SetSortLayer(int pLayer)
	{
		meshRenderer.sortingOrder = pLayer;
	}

	// Generates Shape UI
	public void GenerateShape(Vector2[] pVertices, GameObject pGameObject)
	{
		// Checks For Generated Components
		meshFilter = GetComponent<MeshFilter>();
		if (meshFilter == null)
		{
			meshFilter = gameObject.AddComponent<MeshFilter>();
		}
		meshRenderer = GetComponent<MeshRenderer>();
		if (meshRenderer == null)
		{
			meshRenderer = gameObject.AddComponent<MeshRenderer>();
		}
		polygonCollider2D = GetComponent<PolygonCollider2D>();
		if (polygonCollider2D == null)
		{
			polygonCollider2D = gameObject.AddComponent<PolygonCollider2D>();
		}

		// Deletes Duplicate Vertices
		pVertices = pVertices.Distinct().ToArray();

		// Distinct keeps first occurrences in order, so the outline stays ordered for the
		// triangulator and collider.
		Triangulator triangulator = new Triangulator(pVertices);
		int[] indices = triangulator.Triangulate();

		// Convert Vector2 Into Vector3
		Vector3[] vectors = new Vector3[pVertices.Length];
		for(int c = 0; c < vectors.Length; c++)
		{
			vectors[c] = new Vector3(pVertices[c].x, pVertices[c].y, 0);
		}
			
		// Generate Mesh
		Vector2[] uvs = new Vector2[pVertices.Length];
		for (int i = 0; i < uvs.Length; i++) {
			// Maps x and y from about -37.5..32.5 to 0..1; e.g. x = -37.5 gives 0, x = 0 gives
			// 0.536.
			uvs [i] = new Vector2 ((vectors [i].x + 37.5f) / 70, (vectors [i].y + 37.5f) / 70);
		}
		Mesh mesh = new Mesh ();
		mesh.vertices = vectors;
		mesh.triangles = indices;
		mesh.uv = uvs;
		mesh.RecalculateNormals ();
		mesh.RecalculateBounds ();
		mesh.Optimize ();
		meshFilter.sharedMesh = mesh;

		// Generate Other Informations
		shapeControl = pGameObject.GetComponent<ShapeControl>();
		polygonCollider2D.points = Misc.GetVector2 (vectors);

		///////////////////////////////////////////////////
		// Clipp Polygon Collider So That It Fits
		Vector2[] paths = polygonCollider2D.GetPath(0);
		List<List<IntPoint>> subj = new List<List<IntPoint>> (1);
		subj.Add(new List<IntPoint>(paths.Length));
		for (int i = 0; i < paths.Length; i++) {
			// Clipper works in integers, so points are scaled by 100; the offset of -8 then
			// shrinks the outline by 0.08 world units with rounded corners.
			subj[0].Add (new IntPoint(paths[i].x * 100f,paths[i].y * 100f));
		}

		List<List<IntPoint>> miter = new List<List<IntPoint>> (1);
		ClipperOffset miterOff = new ClipperOffset (2.0, 0.25);
		// JoinType jt, EndType et
		miterOff.AddPaths (subj, JoinType.jtRound, EndType.etClosedPolygon);
		miterOff.Execute (ref miter, -8);

		List<Vector2> newPolyPoints = new List<Vector2>();

		// Only the first path of the offset result becomes the collider, divided back by 100.
		foreach (var point in miter[0]) {
			newPolyPoints.Add (new Vector2 (point.X / 100f, point.Y / 100f));
		}
		polygonCollider2D.points = newPolyPoints.ToArray();
		///////////////////////////////////////////////////

		polygonCollider2D.isTrigger = true;

		// Levels above 2 also get a random rotation; otherwise RandomRotate only refreshes the
		// colliders.
		if(GameManager.Instance().currentLevel > 2)
			RandomRotate (true);
		else

			RandomRotate (false);
	}

	public void UpdateColliders()
	{
		if ((GameManager.Instance ().currentLevel + 1) % 5 == 0 && GameManager.Instance().currentLevel+1 > 5)
			UpdateCollidersNormal ();
		else
			UpdateCollidersSpecial ();
	}

	// Updates The Collider To Simulate Physics
	public void UpdateCollidersSpecial()
	{
		// Translate And Rotate Based On GameObject Transform
		colliderVerts = polygonCollider2D.GetPath(0);
		colliderVerts = Misc.GetTranslatedVectors (colliderVerts, gameObject);

		// Initialize To Infinity To Occurr When Not Activated
		minDistanceToGoal = Mathf.Infinity;

		// Must Collide With Layer
		for (int i = 0; i < colliderVerts.Length; i++)
		{
			float distance = MakeRayCasts (i);
			if (distance < minDistanceToGoal) {
				minDistanceToGoal = distance;
				// The hit point is the vertex moved along the ray direction by the nearest hit
				// distance.
				shapeControl.hitPoint = colliderVerts[i] + Misc.GetVectorForDirectionInv (shapeControl.shapeDirection)*minDistanceToGoal;
			}
		}
			
		var distanceToGoal = Vector3.Distance (this.transform.position, Vector3.zero);
		// The distance from this object to the origin is taken as the distance to the goal. E.g.
		// 20 away, tolerance 1, nearest hit at 15: 15 < 19, so something blocks the way.
		if (minDistanceToGoal < distanceToGoal - LevelManager.Instance ().shapeTolerance) {
			canMoveToGoal = false;
		} else
			canMoveToGoal = true;
		
		Vector3 hitPoint = Vector3.zero;
		float rayLength = 100000f;
		// A second block check from LevelManager; its hit point replaces ours only when its ray is
		// shorter.
		bool canMove = LevelManager.Instance ().CanMove (shapeControl.shapeDirection, out hitPoint, out rayLength, distanceToGoal);

		if (!canMove) {
			if (rayLength < minDistanceToGoal) {
				shapeControl.hitPoint = hitPoint;
			}
			canMoveToGoal = false;
		}

		minDistanceToGoal = Mathf.Min (minDistanceToGoal, LevelManager.Instance ().minDistanceToShape);



		if (!canMoveToGoal)
		{
			
			bool stop = true;
			
			// Moves every vertex by the allowed distance, then tests its coordinate on the
			// movement axis; if any lands at 37.4 or more from the origin, e.g. x = -38 when
			// moving LEFT, canMoveToGoal stays false, otherwise it becomes true.
			colliderVerts = Misc.GetTranslatedVectors (colliderVerts, Quaternion.identity, Misc.GetVectorForDirectionInv (shapeControl.shapeDirection) * minDistanceToGoal, Vector3.one);
			for (int i = 0; i < colliderVerts.Length; i++) {
				float dis = 0f;
				switch (shapeControl.shapeDirection)
				{
				case ShapeDirection.LEFT:
				case ShapeDirection.RIGHT:
					dis = Mathf.Abs (colliderVerts [i].x);
					break;
				case ShapeDirection.UP:
				case ShapeDirection.DOWN:
					dis = Mathf.Abs (colliderVerts [i].y);
					break;
				}

				if (dis >= 37.4f) {
					stop = false;
				}
			}

			canMoveToGoal = stop;
		} else {
			// A clear path sets the travel distance to the full distance to the origin, replacing
			// the capped value.
			minDistanceToGoal = Vector3.Distance (this.transform.position, Vector3.zero);
		}

		if (LevelManager.Instance ().DEBUG)
			Debug.Log ("minDistanceToGoal " + minDistanceToGoal);
	}

	/// <summary>
	/// Same as UpdateCollidersSpecial up to the cap, without the axis boundary pass or the reset to
	/// full distance.
	/// </summary>
	public void UpdateCollidersNormal()
	{
		// Translate And Rotate Based On GameObject Transform
		colliderVerts = polygonCollider2D.GetPath(0);
		colliderVerts = Misc.GetTranslatedVectors (colliderVerts, gameObject);

		// Initialize To Infinity To Occurr When Not Activated
		minDistanceToGoal = Mathf.Infinity;

		// Must Collide With Layer
		for (int i = 0; i < colliderVerts.Length; i++)
		{
			float distance = MakeRayCasts (i);
			if (distance < minDistanceToGoal) {
				minDistanceToGoal = distance;
				shapeControl.hitPoint = colliderVerts[i] + Misc.GetVectorForDirectionInv (shapeControl.shapeDirection)*minDistanceToGoal;
			}
		}

		var distanceToGoal = Vector3.Distance (this.transform.position, Vector3.zero);
		if (minDistanceToGoal < distanceToGoal - LevelManager.Instance ().shapeTolerance) {
			canMoveToGoal = false;
		} else
			canMoveToGoal = true;

		Vector3 hitPoint = Vector3.zero;
		float rayLength = 100000f;
		bool canMove = LevelManager.Instance ().CanMove (shapeControl.shapeDirection, out hitPoint, out rayLength, distanceToGoal);
		if (!canMove) {
			if (rayLength < minDistanceToGoal) {
				shapeControl.hitPoint = hitPoint;
			}
			canMoveToGoal = false;
		}


		minDistanceToGoal = Mathf.Min (minDistanceToGoal, LevelManager.Instance ().minDistanceToShape);

		if (LevelManager.Instance ().DEBUG)
			Debug.Log ("minDistanceToGoal " + minDistanceToGoal);
	}

	// Performs RayCast To Look For GoalShape
	public float MakeRayCasts(int pID)
	{
		float retVal = Mathf.Infinity;

		RaycastHit2D hit = Physics2D.Raycast(colliderVerts[pID],
			Misc.GetVectorForDirectionInv(shapeControl.shapeDirection), 300f, LevelManager.Instance().maskShapeToGoal);
		if(hit.collider != null)
		{
			if (LevelManager.Instance ().DEBUG)
				Debug.DrawLine (colliderVerts [pID], hit.point, Color.green, 1);
			retVal = hit.distance;
		}

		return retVal;
	}

	private void RandomRotate(bool pState)
	{
		// FINAL and REST shapes are neither rotated nor have their colliders updated.
		if (gameObject.GetComponent<ShapeControl>().shapeDirection != ShapeDirection.FINAL && gameObject.GetComponent<ShapeControl>().shapeDirection != ShapeDirection.REST)
		{
			Vector3 rotation = transform.localEulerAngles;
			// Random.Range with ints excludes the upper bound, so this is 1 or 2, giving 90 or 180
			// degrees.
			rotation.z = Random.Range (1, 3) * 90;
			if (pState)
				transform.localEulerAngles = rotation;

			UpdateColliders ();
		}
	}
}
