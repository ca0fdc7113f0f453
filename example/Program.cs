// Plays The Engine's Part As A Played Scene Would: Makes The Objects, Sends Start, Then Runs About A Second Of Frames
// Arguments: the path of a vector asset (none leaves vectorCube unset), then the level index (0 when left out)
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Vectrosity;

const int GoalLayer = 8;
const int ShapeLayer = 9;

Screen.width = 800;
Screen.height = 600;
Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
Camera.main.transform.position = new Vector3(0, 0, -20);

// Gradient Background
GameObject background = new GameObject("Background");
background.AddComponent<MeshFilter>();
VertexGradient gradient = background.AddComponent<VertexGradient>();
gradient.leftTop = new Color(1, 0, 0, 1);
gradient.rightTop = new Color(0, 1, 0, 1);
gradient.leftBottom = new Color(0, 0, 1, 1);
gradient.rightBottom = new Color(1, 1, 0, 1);
gradient.offsetX = 0.5f;
gradient.offsetY = 0.5f;

// Cube Line
GameObject line = new GameObject("Cube Line");
CubeLineDemo demo = line.AddComponent<CubeLineDemo>();
demo.lineMaterial = new Material();
if (args.Length > 0)
	demo.vectorCube = new TextAsset { bytes = File.ReadAllBytes(args[0]) };

// Managers
GameObject managers = new GameObject("Managers");
managers.AddComponent<GameManager>().currentLevel = args.Length > 1 ? int.Parse(args[1]) : 0;
LevelManager levelManager = managers.AddComponent<LevelManager>();
levelManager.swipeTime = 0.25f;
levelManager.shapeTolerance = 0.5f;
levelManager.maskShapeToGoal = 1 << GoalLayer;
levelManager.maskShapeToShape = 1 << ShapeLayer;

// Goal Outline: A Bar Above The Centre That Stops The UP Shape
GameObject outline = new GameObject("Goal Outline") { layer = GoalLayer };
outline.transform.position = new Vector3(0, 11, 0);
outline.AddComponent<PolygonCollider2D>().points = Square(10, 1);

// Goal Shape And The Shapes: REST Sits In The Way Of RIGHT, LEFT Has A Free Way
Shape goal = MakeShape(ShapeDirection.FINAL, new Vector3(0, 0, 0));
Shape[] shapes =
{
	MakeShape(ShapeDirection.REST, new Vector3(12, 0, 0)),
	MakeShape(ShapeDirection.LEFT, new Vector3(-30, 0, 0)),
	MakeShape(ShapeDirection.UP, new Vector3(0, 30, 0)),
	MakeShape(ShapeDirection.RIGHT, new Vector3(30, 0, 0)),
};
levelManager.level = new Level { shapes = shapes.Prepend(goal).ToArray(), width = 70, height = 70 };

goal.GenerateShape(Square(6, 6), goal.gameObject);
MeshRenderer goalRenderer = goal.GetComponent<MeshRenderer>();
goal.SetGoal(GoalState.VISIBLE);
goal.MakeFade();
float alphaBefore = goalRenderer.material.color.a;
foreach (Shape shape in shapes)
	shape.GenerateShape(Square(4, 4), shape.gameObject);

// Start, Then Frames At 60 A Second
GameObject[] scene = new[] { background, line, managers, outline, goal.gameObject }.Concat(shapes.Select(s => s.gameObject)).ToArray();
foreach (GameObject gameObject in scene)
	gameObject.SendMessage("Start");
for (int frame = 0; frame < 60; frame++)
{
	LeanTween.update(1f / 60);
	foreach (GameObject gameObject in scene)
		gameObject.SendMessage("Update");
}

Mesh mesh = background.GetComponent<MeshFilter>().sharedMesh;
for (int i = 0; i < mesh.vertices.Length; i++)
	Console.WriteLine("gradient vertex " + mesh.vertices[i] + " colour " + mesh.colors[i]);
foreach (VectorLine vectorLine in VectorManager.lines)
	Console.WriteLine("line " + vectorLine.name + " on " + vectorLine.gameObject.name + ": " + vectorLine.points.Length + " points, first " + string.Join(" ", vectorLine.points.Take(3)) + ", width " + vectorLine.width);
if (VectorManager.lines.Count == 0)
	Console.WriteLine("no line bound");
foreach (Shape shape in shapes.Skip(1))
{
	ShapeControl control = shape.GetComponent<ShapeControl>();
	Console.WriteLine(control.shapeDirection + " turn " + shape.transform.localEulerAngles.z + " minDistanceToGoal " + shape.minDistanceToGoal + " canMoveToGoal " + shape.canMoveToGoal + " hitPoint " + control.hitPoint);
}
Console.WriteLine("goal alpha " + alphaBefore + " before the fade, " + goalRenderer.material.color.a + " after");

Shape MakeShape(ShapeDirection pDirection, Vector3 pPosition)
{
	GameObject gameObject = new GameObject(pDirection + " Shape") { layer = ShapeLayer };
	gameObject.transform.position = pPosition;
	gameObject.AddComponent<ShapeControl>().shapeDirection = pDirection;
	return gameObject.AddComponent<Shape>();
}

// Outline Of A Rectangle Around The Origin, Its First Corner Repeated
Vector2[] Square(float pHalfWidth, float pHalfHeight)
{
	return new[] { new Vector2(-pHalfWidth, -pHalfHeight), new Vector2(pHalfWidth, -pHalfHeight), new Vector2(pHalfWidth, pHalfHeight), new Vector2(-pHalfWidth, pHalfHeight), new Vector2(-pHalfWidth, -pHalfHeight) };
}
