/*
 * Each time the object is enabled, the selected world Euler angles are replaced with random values
 * between -180 and 180 degrees, and the unselected angles are kept.
 */
using UnityEngine;

namespace Framework
{
public class EffectRandomRotate : MonoBehaviour
{
    public bool isRandomX = false;
    public bool isRandomY = false;
    public bool isRandomZ = false;

    private void OnEnable()
    {
        // These are world angles, not local angles.
        float x = transform.eulerAngles.x;
        float y = transform.eulerAngles.y;
        float z = transform.eulerAngles.z;

        if (isRandomX)
        {
            x = Random.Range(-180f, 180f);
        }
        if (isRandomY)
        {
            y = Random.Range(-180f, 180f);
        }
        if (isRandomZ)
        {
            z = Random.Range(-180f, 180f);
        }

        transform.eulerAngles = new Vector3(x, y, z);
    }
}
}
