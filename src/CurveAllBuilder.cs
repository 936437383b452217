/*
 * Calls ExportHeiLongBoPoint on each assigned builder in array order, and does nothing when the
 * array is unset.
 */
using UnityEngine;

public class CurveAllBuilder : MonoBehaviour {

    public CurveMeshBuilder[] builders;

    public void ExportAllPath()
    {
        if(builders != null)
        {
            for(int i=0; i<builders.Length; i++)
            {
                builders[i].ExportHeiLongBoPoint();
            }
        }
    }
}
