/*
 * Runs in LateUpdate, after targets have moved that frame. It keeps this object over target by
 * projecting target plus offset to the screen and back out at a near-constant depth in front of
 * the main camera.
 */
using UnityEngine;

public class WorldToScreen : MonoBehaviour {

    public static float screenZ = 12.0f;

    public static float offsetZ = 0.01f;

    private Vector3 offset;

    public Transform target;

    void LateUpdate()
    {
        if (target)
        {
            Vector3 pos = target.position + offset;
            Vector3 screenPos = Camera.main.WorldToScreenPoint(pos);

            // Depth becomes screenZ plus a small share of the target's real depth, so objects for
            // nearer targets sort in front: depth 40 gives 12 + 40 × 0.01 = 12.4.
            screenPos.z = screenZ + screenPos.z * offsetZ;
            this.transform.position = Camera.main.ScreenToWorldPoint(screenPos);

        }
    }



    public void SetParentAndOffset(Transform parent, float x, float y, float z)
    {
        this.target = parent;

        this.offset = new Vector3(x, y, z);
    }

	
	public void SetOffset( float x, float y, float z)
	{   
		this.offset = new Vector3(x, y, z);
	}
}
