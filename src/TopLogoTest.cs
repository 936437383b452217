/*
 * Stress-tests moving many clones. OnGUI buttons start a coroutine that clones one of three
 * templates a chosen number of times into a list, and Update then repositions every clone at
 * random at a set interval. Update also measures FPS over UpdateInterval windows, and it skips
 * moving while a clone run is in progress or Stop is ticked. Hud clones are also toggled active on
 * each move, and Clear destroys the clones in all three lists.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class TopLogoTest : MonoBehaviour
{
    public GameObject toplogo;
    public GameObject toplogo3DMesh;
    public GameObject hud;





    private float count = 1000;
    //用来储存克隆对象 
    public List<GameObject> toplogoList = new List<GameObject>();//克隆对象列表
    public List<GameObject> toplogo3DMeshList = new List<GameObject>();//克隆对象列表
    public List<GameObject> hudList = new List<GameObject>();//克隆对象列表
    private float lastMoveTime;
    private float moveInterval = .1f;
    public float UpdateInterval = 0.5F;
    private int mframeCounter = 0;
    private static float mFps = 30;
    private float mTimer = 0;
    private bool isCloning = false;
    private bool isStop;

    // Use this for initialization 
    void Start()
    {
    }

    void Update()
    {
        mTimer += Time.deltaTime;
        ++mframeCounter;
        if (mTimer > UpdateInterval)
        {
            // Average over the window: 20 frames in 0.5 s gives 40 FPS, which OnGUI shows in
            // yellow.
            mFps = mframeCounter / mTimer;
            mframeCounter = 0;
            mTimer = 0;
        }


        // Moves happen at most once per moveInterval, so a value of 0 moves every frame.
        if (Time.time - lastMoveTime < moveInterval)
        {
            return;
        }
        if (isCloning)
        {
            return;
        }

        lastMoveTime = Time.time;

        if (!isStop)
        {
            RandomMove(toplogoList);
            RandomMove(toplogo3DMeshList);
            RandomMove(hudList);
        }




    }

    void RandomMove(List<GameObject> list)
    {
        foreach (var item in list)
        {
            if (item == null)
            {
                continue;
            }
            // Random local x and y within -300 to 300, while z is kept.
            float ax = UnityEngine.Random.Range(-300f, 300f);
            float ay = UnityEngine.Random.Range(-300f, 300f);
            item.transform.localPosition = new Vector3(ax, ay, item.transform.localPosition.z);
            if (hudList == list)
            {
                TestUGUISetActive(item);
            }
        }
    }

    void TestUGUISetActive(GameObject go)
    {
        go.SetActive(!go.activeSelf);
    }

    void TestUGUIScale(GameObject go)
    {
        // Toggles between zero and unit scale, keyed on x being exactly 1.
        go.transform.localScale = go.transform.localScale.x == 1f ? Vector3.zero : Vector3.one;
    }

    void TestUGUIImageAndTextEnable(GameObject go)
    {
        // Passing true includes components on inactive children.
        foreach (var item in go.GetComponentsInChildren<UnityEngine.UI.Image>(true))
        {
            item.enabled = (!item.enabled);
        }
        foreach (var item in go.GetComponentsInChildren<UnityEngine.UI.Text>(true))
        {
            item.enabled = (!item.enabled);
        }
    }

    //非重点代码，这里用来输出FPS等等 
    void OnGUI()
    {

        if (mFps > 45)
        {
            GUI.color = Color.green;
        }
        else if (mFps > 30)
        {
            GUI.color = Color.yellow;
        }
        else
        {
            GUI.color = Color.red;
        }
        GUILayout.Label("FPS:" + mFps);

        GUI.color = Color.white;


        GUILayout.BeginHorizontal();
        GUILayout.Label("Clone Count:");
        // TryParse writes 0 on invalid input, so clearing the field sets count to 0. count is
        // truncated to an int when cloning, so 2.7 gives 2.
        float.TryParse(GUILayout.TextField(count.ToString(), GUILayout.Width(150), GUILayout.Height(30)), out count);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("moveInterval:");
        float.TryParse(GUILayout.TextField(moveInterval.ToString(), GUILayout.Width(150), GUILayout.Height(30)), out moveInterval);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("       ");
        isStop = GUILayout.Toggle(isStop, "Stop");
        GUILayout.EndHorizontal();


        if (GUILayout.Button("Clone Toplogo", GUILayout.Width(150), GUILayout.Height(50)))
        {
            StartCoroutine(Clone(toplogo, (int)count, toplogoList));
        }

        if (GUILayout.Button("Clone toplogo3DMesh", GUILayout.Width(150), GUILayout.Height(50)))
        {
            StartCoroutine(Clone(toplogo3DMesh, (int)count, toplogo3DMeshList));
        }

        if (GUILayout.Button("Clone Hud", GUILayout.Width(150), GUILayout.Height(50)))
        {
            StartCoroutine(Clone(hud, (int)count, hudList));
        }

        if (GUILayout.Button("Clear", GUILayout.Width(150), GUILayout.Height(50)))
        {
            Clear(toplogoList);
            Clear(toplogo3DMeshList);
            Clear(hudList);
        }
    }


    void Clear(List<GameObject> list)
    {
        foreach (var item in list)
        {
            if (item != null)
            {
                GameObject.Destroy(item);
            }
        }
        list.Clear();
    }


    /// <summary> 
    /// 克隆对象 
    /// </summary> 
    IEnumerator Clone(GameObject go, int count, List<GameObject> list)
    {
        // Pauses random moves in Update until this run ends.
        isCloning = true;
        for (int i = 0; i < count; i++)
        {
            var clone = GameObject.Instantiate(go, go.transform.parent);//克隆对象 
            // Activated explicitly so an inactive template still yields visible clones; position
            // and scale copy the template's.
            clone.SetActive(true);
            clone.transform.localPosition = go.transform.localPosition;
            clone.transform.localRotation = Quaternion.identity;
            clone.transform.localScale = go.transform.localScale;
            list.Add(clone);
            // Yields a frame after the first clone and then after every 1000th one. For example,
            // 2500 clones yield at i = 0, 1000 and 2000.
            if (i % 1000 == 0)
            {
                yield return null;
            }
        }
        isCloning = false;
    }
}
