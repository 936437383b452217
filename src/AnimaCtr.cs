/*
 * On start, fetches the object's Animation component and sets the named clip's playback speed
 * once.
 */
using UnityEngine;

public class AnimaCtr : MonoBehaviour
{
    public string animaName = "Take 001";

    public float animaSpeed = 1.0f;

    private Animation anima = null;

    void Start()
    {
        anima = gameObject.GetComponent<Animation>();

        anima[animaName].speed = animaSpeed;
    }

    void Update()
    {

    }
}
