using UnityEngine;

/// <summary>
/// Holds only a file name; its Awake, Start and Update do nothing.
/// </summary>
public class ModelOverViewControl : MonoBehaviour
{
    //基础参数
    public string FileName = "";
    // Use this for initialization
    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
