using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CompilerGenerated;
using UnityEngine;
using Vectrosity;
using Xunit;

// The Stand-In Engine Keeps Static State: One Test At A Time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	const int GoalLayer = 8;
	const int ShapeLayer = 9;

	// Each Test Starts On An Empty Scene
	public GameTests()
	{
		// RaycastAll walks every object in live, so objects left by an earlier test would stand in
		// this test's rays.
		GameObject.live.Clear();
		VectorManager.lines.Clear();
		LeanTween.tweens.Clear();
		Screen.width = 800;
		Screen.height = 600;
		// ScreenToWorldPoint reads Camera.main and Screen, so both are reset to the 800 by 600
		// view from z -20 that the gradient corners assume.
		Camera.main = new GameObject("Camera").AddComponent<Camera>();
		Camera.main.transform.position = new Vector3(0, 0, -20);
	}

	/// <summary>
	/// Awake runs inside AddComponent, so GameManager.Instance and LevelManager.Instance point at
	/// the latest call's objects; the level starts with no shapes until a caller replaces the
	/// array.
	/// </summary>
	static LevelManager Managers(int pLevel)
	{
		GameObject managers = new GameObject("Managers");
		managers.AddComponent<GameManager>().currentLevel = pLevel;
		LevelManager levelManager = managers.AddComponent<LevelManager>();
		levelManager.swipeTime = 0.25f;
		levelManager.shapeTolerance = 0.5f;
		levelManager.maskShapeToGoal = 1 << GoalLayer;
		levelManager.maskShapeToShape = 1 << ShapeLayer;
		levelManager.level = new Level { shapes = new Shape[0] };
		return levelManager;
	}

	/// <summary>
	/// Layer 9 is the bit in maskShapeToShape, so these pieces are what CanMove's rays can hit;
	/// CanMove finds a piece by its ShapeControl's shapeDirection.
	/// </summary>
	static Shape Piece(ShapeDirection pDirection, float pX, float pY)
	{
		GameObject gameObject = new GameObject(pDirection.ToString()) { layer = ShapeLayer };
		gameObject.transform.position = new Vector3(pX, pY, 0);
		gameObject.AddComponent<ShapeControl>().shapeDirection = pDirection;
		return gameObject.AddComponent<Shape>();
	}

	/// <summary>
	/// The four corners counter-clockwise from bottom left, then the first again to close it;
	/// Rect(4, 4) spans -4 to 4 on both axes.
	/// </summary>
	static Vector2[] Rect(float pHalfWidth, float pHalfHeight)
	{
		return new[] { new Vector2(-pHalfWidth, -pHalfHeight), new Vector2(pHalfWidth, -pHalfHeight), new Vector2(pHalfWidth, pHalfHeight), new Vector2(-pHalfWidth, pHalfHeight), new Vector2(-pHalfWidth, -pHalfHeight) };
	}

	[Fact]
	public void CubeLineDemoBindsTheAssetsPointsAsTheCubeLine()
	{
		Vector3[] points = { new Vector3(1, 2, 3), new Vector3(-4, 5.5f, 0) };
		GameObject gameObject = new GameObject("Line");
		CubeLineDemo demo = gameObject.AddComponent<CubeLineDemo>();
		// BitConverter writes each float in the machine's byte order, which matches
		// BytesToVector3Array's little-endian reading on little-endian hosts; two points give 24
		// bytes.
		demo.vectorCube = new TextAsset { bytes = points.SelectMany(p => new[] { p.x, p.y, p.z }).SelectMany(BitConverter.GetBytes).ToArray() };
		demo.lineMaterial = new Material();
		gameObject.SendMessage("Start");

		VectorLine line = Assert.Single(VectorManager.lines);
		Assert.Equal(("Cube", 2f, demo.lineMaterial), (line.name, line.width, line.material));
		Assert.Equal((gameObject, Visibility.Dynamic, Brightness.None), (line.gameObject, line.visibility, line.brightness));
		Assert.Equal(points, line.points);

		VectorManager.lines.Clear();
		demo.vectorCube = null;
		// Called directly rather than by SendMessage, whose Send would catch and log it; with no
		// asset, reading bytes throws before any line is bound, so the list stays empty.
		Assert.Throws<NullReferenceException>(() => demo.Start());
		Assert.Empty(VectorManager.lines);
	}

	[Fact]
	public void AdaptersHandMessagesOnAndRefuseWhatIsNoGameObject()
	{
		GameObject gameObject = new GameObject("Target");
		List<object> got = new List<object>();
		GameObjectHandlerAdapter.Adapt(g => got.Add(g))(gameObject);
		GameObjectCallbackAdapter.Adapt(g => got.Add(g))(gameObject);
		ForceHandlerAdapter.Adapt(f => got.Add(f))(new Vector3(1, 2, 3));
		ForceCallbackAdapter.Adapt(f => got.Add(f))(new Vector3(4, 5, 6));
		Assert.Equal(new object[] { gameObject, gameObject, new Vector3(1, 2, 3), new Vector3(4, 5, 6) }, got);

		// A string and an int are neither GameObjects nor convertible to one, so the adapters are
		// expected to throw rather than reach the delegate.
		Assert.Throws<InvalidCastException>(() => GameObjectHandlerAdapter.Adapt(g => got.Add(g))("no object"));
		Assert.Throws<InvalidCastException>(() => GameObjectCallbackAdapter.Adapt(g => got.Add(g))(42));
	}

	[Fact]
	public void VertexGradientSpansTheViewAndColoursItsCorners()
	{
		GameObject background = new GameObject("Background");
		background.AddComponent<MeshFilter>();
		VertexGradient gradient = background.AddComponent<VertexGradient>();
		Color red = new Color(1, 0, 0, 1), green = new Color(0, 1, 0, 1), blue = new Color(0, 0, 1, 1), white = new Color(1, 1, 1, 1);
		(gradient.leftTop, gradient.rightTop, gradient.leftBottom, gradient.rightBottom) = (red, green, blue, white);
		gradient.offsetX = gradient.offsetY = 0.5f;
		background.SendMessage("Start");

		Mesh mesh = background.GetComponent<MeshFilter>().sharedMesh;
		// Screen corners at depth 20 from the camera at z -20 land on z 0, in the order leftTop,
		// rightTop, leftBottom, rightBottom used for the colours too.
		Assert.Equal(new[] { new Vector3(0, 600, 20), new Vector3(800, 600, 20), new Vector3(0, 0, 20), new Vector3(800, 0, 20) }.Select(Camera.main.ScreenToWorldPoint), mesh.vertices);
		Assert.Equal(new[] { 0, 1, 3, 2, 0, 3 }, mesh.triangles);
		Assert.Equal(new[] { red, green, blue, white }, mesh.colors);

		// SetColors alone leaves the mesh unchanged; the colours arrive only when update is set
		// and the next Update runs, which clears the flag.
		gradient.SetColors(blue);
		Assert.Equal(red, mesh.colors[0]);
		gradient.update = true;
		background.SendMessage("Update");
		Assert.All(mesh.colors, c => Assert.Equal(blue, c));
		Assert.False(gradient.update);
	}

	[Fact]
	public void VertexGradientWithoutMeshFilterColoursTheSkinnedMesh()
	{
		GameObject gameObject = new GameObject("Skinned");
		Mesh mesh = new Mesh { uv = new[] { new Vector2(0, 0) } };
		gameObject.AddComponent<SkinnedMeshRenderer>().sharedMesh = mesh;
		VertexGradient gradient = gameObject.AddComponent<VertexGradient>();
		gradient.leftBottom = new Color(0, 0, 1, 1);
		StringWriter console = new StringWriter();
		TextWriter before = Console.Out;
		Console.SetOut(console);
		gameObject.SendMessage("Start");
		Console.SetOut(before);

		Assert.Contains("MeshFilter not found!", console.ToString());
		Assert.Equal(new[] { gradient.leftBottom }, mesh.colors);
	}

	[Fact]
	public void GenerateShapeBuildsTheMeshAndAShrunkTriggerCollider()
	{
		Managers(0);
		Shape shape = Piece(ShapeDirection.LEFT, -30, 0);
		shape.GenerateShape(Rect(4, 4), shape.gameObject);

		Mesh mesh = shape.GetComponent<MeshFilter>().sharedMesh;
		// The closing point is dropped: four vertices, and 6 indices make two triangles.
		Assert.Equal(Rect(4, 4).Take(4).Select(v => (Vector3)v), mesh.vertices);
		Assert.Equal(6, mesh.triangles.Length);
		Assert.Equal(new Vector2(33.5f / 70, 33.5f / 70), mesh.uv[0]);
		PolygonCollider2D collider = shape.GetComponent<PolygonCollider2D>();
		Assert.True(collider.isTrigger);
		Assert.Equal(4, collider.points.Length);
		// Every collider corner is expected at ±3.92, 0.08 inside the outline.
		Assert.All(collider.points, p => Assert.Equal((3.92f, 3.92f), (Math.Abs(p.x), Math.Abs(p.y))));
		Assert.Equal(0, shape.transform.localEulerAngles.z);
	}

	// Goal Bars Above And Below; REST In The Way Of RIGHT; DOWN Reaches Past The Border
	static Shape[] Board(int pLevel)
	{
		LevelManager levelManager = Managers(pLevel);
		// Each Rect(10, 1) bar spans x -10 to 10; the bars cover y 10 to 12 and -18 to -16.
		foreach (float y in new[] { 11f, -17f })
		{
			GameObject bar = new GameObject("Goal Outline") { layer = GoalLayer };
			bar.transform.position = new Vector3(0, y, 0);
			bar.AddComponent<PolygonCollider2D>().points = Rect(10, 1);
		}
		Shape[] shapes = { Piece(ShapeDirection.REST, 12, 0), Piece(ShapeDirection.LEFT, -30, 0), Piece(ShapeDirection.UP, 0, 30), Piece(ShapeDirection.RIGHT, 30, 0), Piece(ShapeDirection.DOWN, 0, -30) };
		levelManager.level.shapes = shapes;
		foreach (Shape shape in shapes)
			shape.GenerateShape(shape == shapes[4] ? Rect(4, 10) : Rect(4, 4), shape.gameObject);
		return shapes;
	}

	[Fact]
	public void SlideCheckFindsFreeWaysStopsAndTheBorder()
	{
		Shape[] shapes = Board(2);
		Shape left = shapes[1], up = shapes[2], right = shapes[3], down = shapes[4];

		Assert.Equal((30f, true), (left.minDistanceToGoal, left.canMoveToGoal));
		// UP's collider bottom is 30 - 3.92 = 26.08 and the upper bar's top is 12, so 26.08 - 12 =
		// 14.08, stopping at y 12.
		Assert.Equal((14.08f, 12f, true), (up.minDistanceToGoal, up.GetComponent<ShapeControl>().hitPoint.y, up.canMoveToGoal));
		// RIGHT's left edge at 26.08 meets REST's right edge at 12 + 3.92 = 15.92, giving 10.16
		// and a hit point x of 15.92.
		Assert.Equal((10.16f, 15.92f), (right.minDistanceToGoal, right.GetComponent<ShapeControl>().hitPoint.x));
		Assert.Equal((2.08f, false), (down.minDistanceToGoal, down.canMoveToGoal));
	}

	[Fact]
	public void SlideCheckSkipsTheBorderAndPiecesTurnAtEveryFifthLevelFromTen()
	{
		// Index 9 is level number 10.
		Shape[] shapes = Board(9);
		Shape rest = shapes[0], left = shapes[1], up = shapes[2];

		// Infinity is CanMove's start value when nothing is hit; UP keeps 14.08 yet may no longer
		// move.
		Assert.Equal((Mathf.Infinity, true), (left.minDistanceToGoal, left.canMoveToGoal));
		Assert.Equal((14.08f, false), (up.minDistanceToGoal, up.canMoveToGoal));
		Assert.Contains(left.transform.localEulerAngles.z, new[] { 90f, 180f });
		Assert.Equal(0, rest.transform.localEulerAngles.z);
	}

	[Fact]
	public void SetGoalHidesTheColliderAndSortsAndFadesTheGoal()
	{
		Managers(0);
		Shape goal = Piece(ShapeDirection.FINAL, 0, 0);
		goal.GenerateShape(Rect(6, 6), goal.gameObject);
		MeshRenderer renderer = goal.GetComponent<MeshRenderer>();
		goal.SetGoal(GoalState.VISIBLE);

		// Losing the collider takes the goal out of every later raycast, since RaycastAll reads
		// the object's components.
		Assert.Null(goal.GetComponent<PolygonCollider2D>());
		Assert.NotNull(goal.GetComponent<MeshRenderer>());
		Assert.Equal((1, 0.4f), (renderer.sortingOrder, renderer.material.color.a));
		goal.SetGoal(GoalState.NONE);
		Assert.Equal(0f, renderer.material.color.a);
		goal.SetGoal(GoalState.FADE);
		Assert.Equal(0.4f, renderer.material.color.a);

		goal.MakeFade();
		// After 0.2 s the alpha still reads 0.4, so the fade waits longer than that; at 0.5 s it
		// is part way, and by 1 s it has reached 0 and been dropped.
		LeanTween.update(0.2f);
		Assert.Equal(0.4f, renderer.material.color.a);
		LeanTween.update(0.3f);
		Assert.InRange(renderer.material.color.a, 0.01f, 0.39f);
		LeanTween.update(0.5f);
		Assert.Equal(0f, renderer.material.color.a);

		// At Level Number 10 The Renderer And Filter Go Too
		GameManager.Instance().currentLevel = 9;
		goal = Piece(ShapeDirection.FINAL, 0, 0);
		goal.GenerateShape(Rect(6, 6), goal.gameObject);
		goal.SetGoal(GoalState.VISIBLE);
		Assert.Null(goal.GetComponent<MeshRenderer>());
		Assert.Null(goal.GetComponent<MeshFilter>());
	}

	[Fact]
	public void ChangingOnePiecesAlphaLeavesASharedMaterialAlone()
	{
		Managers(0);
		Material shared = new Material();
		Shape first = Piece(ShapeDirection.FINAL, 0, 0), second = Piece(ShapeDirection.REST, 12, 0);
		foreach (Shape shape in new[] { first, second })
		{
			shape.GenerateShape(Rect(4, 4), shape.gameObject);
			shape.SetMaterial(shared);
		}
		first.SetColor(new Color(1, 0, 0, 1));
		first.SetAlpha(0.2f);

		// The first read of first's material makes it a copy of shared, so red and 0.2 stay on
		// first while second and shared keep white.
		Assert.Equal(new Color(1, 0, 0, 0.2f), first.GetComponent<MeshRenderer>().material.color);
		Assert.Equal(new Color(1, 1, 1, 1), second.GetComponent<MeshRenderer>().material.color);
		Assert.Equal(new Color(1, 1, 1, 1), shared.color);
	}

	[Fact]
	public void TriangulatorCoversConcaveOutlinesOfEitherWinding()
	{
		// A 4 by 1 bottom bar, a 1 by 2 upright and a 3 by 1 top bar, areas 4, 2 and 3; the
		// corners at 1, 1 and 1, 3 are reflex.
		Vector2[] outline = { new Vector2(0, 0), new Vector2(4, 0), new Vector2(4, 1), new Vector2(1, 1), new Vector2(1, 3), new Vector2(3, 3), new Vector2(3, 4), new Vector2(0, 4) };
		foreach (Vector2[] points in new[] { outline, outline.Reverse().ToArray() })
		{
			int[] indices = new Triangulator(points).Triangulate();
			Assert.Equal(3 * (points.Length - 2), indices.Length);
			float[] areas = indices.Chunk(3).Select(t => Area(points[t[0]], points[t[1]], points[t[2]])).ToArray();
			// Every triangle shares the sign of the total, so none is flipped, and together they
			// cover the area of 9 to three decimals.
			Assert.All(areas, a => Assert.Equal(Math.Sign(areas.Sum()), Math.Sign(a)));
			Assert.Equal(4 + 2 + 3, Math.Abs(areas.Sum()), 3);
		}
		// With fewer than three points the clipping loop never runs.
		Assert.Empty(new Triangulator(new[] { new Vector2(0, 0), new Vector2(1, 0) }).Triangulate());
	}

	static float Area(Vector2 pA, Vector2 pB, Vector2 pC)
	{
		return ((pB.x - pA.x) * (pC.y - pA.y) - (pB.y - pA.y) * (pC.x - pA.x)) / 2;
	}

	[Fact]
	public void TranslatedVectorsAreScaledThenTurnedThenMoved()
	{
		// (1, 0) scaled by (2, 1) is (2, 0), turned 90 degrees about z is (0, 2), moved by (5, 5)
		// is (5, 7); rounding hides the sine and cosine error.
		Vector2[] moved = Misc.GetTranslatedVectors(new[] { new Vector2(1, 0) }, Quaternion.Euler(new Vector3(0, 0, 90)), new Vector3(5, 5, 0), new Vector3(2, 1, 1));
		Assert.Equal((5f, 7f), (MathF.Round(moved[0].x, 4), MathF.Round(moved[0].y, 4)));
	}
}
