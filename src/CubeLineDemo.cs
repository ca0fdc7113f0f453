/*
 * At Start, turns the asset's bytes into a Vector3 point array, makes a line named Cube of width 2
 * with the set material, and has VectorManager bind it to this object with dynamic visibility.
 */
using System;
using UnityEngine;
using Vectrosity;
using Boo.Lang;
[Serializable]
public class CubeLineDemo : UnityEngine.MonoBehaviour
{
    public UnityEngine.TextAsset vectorCube;
    public UnityEngine.Material lineMaterial;
    public CubeLineDemo()
    {
    }
    
    public virtual void Start()
    {
        UnityEngine.Vector3[] linePoints = Vectrosity.VectorLine.BytesToVector3Array(this.vectorCube.bytes);
        Vectrosity.VectorLine line = new Vectrosity.VectorLine("Cube", linePoints, this.lineMaterial, 2f);
        VectorManager.ObjectSetup(this.gameObject, line, Vectrosity.Visibility.Dynamic, Vectrosity.Brightness.None );
    }
    
    public virtual void Main()
    {
    }
}
