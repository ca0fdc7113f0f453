/*
 * Builds a quad that fills the main camera's view 20 units out and tints its vertices with a
 * gradient blended from four corner colors. Start runs CalculateVertices and then makeColors,
 * because makeColors reads the UVs that CalculateVertices writes. Setting update rebuilds both
 * once on the next Update. With ExecuteInEditMode this also works in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class VertexGradient : MonoBehaviour {
    public Color leftTop;
    public Color rightTop;
    public Color leftBottom;
    public Color rightBottom;
    public bool update;
    /// <summary>
    /// Weights for the final blend: t = u*offsetX + v*offsetY. When both are 0, each vertex takes
    /// c5.
    /// </summary>
    public float offsetX;
    public float offsetY;
    void Awake () {
       
    }
   
	void Start () {
        CalculateVertices();
        makeColors();
	}
   
    public void CalculateVertices() {
        // The z of 20 is the distance from the camera, so all four corners lie on one plane in
        // front of it.
        Vector3 _LeftTop = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 20));
        Vector3 _RightTop = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 20));
        Vector3 _LeftBottom = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 20));
        Vector3 _RightBottom = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 20));
        MeshFilter meshFilter = GetComponent<MeshFilter>();
        if (meshFilter == null)
        {
            Debug.LogError("MeshFilter not found!");
            return;
        }
        Mesh _Mesh = meshFilter.sharedMesh;
        if (_Mesh == null)
        {
            meshFilter.mesh = new Mesh();
            _Mesh = meshFilter.sharedMesh;
        }
        _Mesh.Clear();
        _Mesh.vertices = new Vector3[] { _LeftTop, _RightTop, _LeftBottom, _RightBottom };
        // The two triangles, (left-top, right-top, right-bottom) and (left-bottom, left-top,
        // right-bottom), share the diagonal 0–3 and cover the quad.
        _Mesh.triangles = new int[] { 0, 1, 3, 2, 0, 3 };
        Vector2[] _UV = new Vector2[4];
        // makeColors places each corner by these UVs: u runs left to right and v runs bottom to
        // top.
        _UV[0] = new Vector2(0, 1);
        _UV[1] = new Vector2(1, 1);
        _UV[2] = new Vector2(0, 0);
        _UV[3] = new Vector2(1, 0);
        _Mesh.uv = _UV;
        _Mesh.RecalculateNormals();
        _Mesh.RecalculateBounds();
        _Mesh.Optimize();
    }
    public void makeColors() {
        Mesh _Mesh;
        if (GetComponent<MeshFilter>() != null) {
            if (Application.isPlaying)
                _Mesh = GetComponent<MeshFilter>().sharedMesh;
            else
                _Mesh = GetComponent<MeshFilter>().sharedMesh;

        } else {
            // Without a MeshFilter, the mesh comes from a SkinnedMeshRenderer. Both isPlaying
            // branches read the same sharedMesh.
            if (Application.isPlaying)
                _Mesh = GetComponent<SkinnedMeshRenderer>().sharedMesh;
            else
                _Mesh = GetComponent<SkinnedMeshRenderer>().sharedMesh;

        }

        Vector2[] _UvCoordinates = _Mesh.uv;
        Vector3[] _Vertices = _Mesh.vertices;
        Color[] _Colors = new Color[_UvCoordinates.Length];
        for (int i = 0; i < _UvCoordinates.Length; i++)
        {
            // At UV (1,0), c1, c4, c5 and c6 all equal rightBottom, so each corner gets its own
            // color.
            Color c1 = Color.Lerp(leftBottom, rightBottom, _UvCoordinates[i].x);
            Color c2 = Color.Lerp(leftTop, rightTop, _UvCoordinates[i].x);
            Color c3 = Color.Lerp(leftBottom, leftTop, _UvCoordinates[i].y);
            Color c4 = Color.Lerp(rightBottom, rightTop, _UvCoordinates[i].y);
            Color c5 = Color.Lerp(c1, c2, _UvCoordinates[i].y);
            Color c6 = Color.Lerp(c3, c4, _UvCoordinates[i].x);
            _Colors[i] = Color.Lerp(c5, c6, _UvCoordinates[i].x * offsetX + _UvCoordinates[i].y * offsetY);
        }
        _Mesh.colors = _Colors;
    }
    // Update is called once per frame
    void Update () {
        if (update) {
            CalculateVertices();
            makeColors();
            // Clearing the flag makes one toggle cause one rebuild.
            update = false;
        
        }
    }
    /// <summary>
    /// Only sets the fields. The mesh changes on the next makeColors call.
    /// </summary>
    public void SetColors(Color pColor)
    {
        leftTop = pColor;
        rightTop = pColor;
        rightBottom = pColor;
        leftBottom = pColor;

    }
}
