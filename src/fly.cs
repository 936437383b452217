using UnityEngine;
public class fly : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Moves 0.4 units along local -Z every frame, so the speed depends on frame rate.
        transform.Translate(new Vector3(0, 0, -0.4f));
    }
}
