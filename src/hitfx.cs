using UnityEngine;

public class hitfx : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public GameObject explosion;
    void OnCollisionEnter()
    {
        // The spawned explosion copy is removed after 3 seconds; this object stays.
        Destroy(Instantiate(explosion, transform.position, Quaternion.identity), 3);
    }
}
