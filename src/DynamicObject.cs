/*
 * Holds an integer ID on a scene object; the property and ResetID both write the same public
 * field.
 */
using UnityEngine;
using Framework;
using DynamicScene;

public class DynamicObject : MonoBehaviour
{
    public int Id;

    public int ID
    {
        get { return Id; }
        set { Id = value; }
    }

    public void ResetID(int id)
    {
        ID = id;
    }
}
