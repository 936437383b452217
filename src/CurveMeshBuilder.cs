using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A curve through its points (Catmull-Rom, part samples per point); exports the sampled path to
/// the Lua config under its position id.
/// </summary>
public class CurveMeshBuilder : MonoBehaviour
{
    public int position;
    public Transform[] points;
    public int part = 20;

    public void ExportHeiLongBoPoint()
    {
        List<Vector3> posList = new List<Vector3>();
        for (int i = 0; i < points.Length; i++)
        {
            posList.Add(points[i].position);
        }
        CurveMeshExporter.ExportPath(position, new CatmulRom(posList, part).GetPoints());
    }
}
