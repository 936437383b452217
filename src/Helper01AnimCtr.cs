/*
 * Moves a pet around its player. Whenever the current point list runs out, one of five fixed
 * offset lists is chosen at random and walked point by point. Each offset is added to the player's
 * position at that moment, plus a two-unit lift. The logical position pos moves toward each point
 * at MoveSpeed, and the visible transform eases after it by a fifth of the gap each frame. LookAt
 * sets the facing directly each frame; the smoothed turn in StartRotate and UpdateRotation
 * advances only while targetDir is nonzero.
 */
using System.Collections.Generic;
using UnityEngine;

public class Helper01AnimCtr : MonoBehaviour
{
    enum PetStatus
    {
        Stand = 0,
        Follow = 1,
    }

    /// <summary>
    /// 对应模型大小调整速度比较合适
    /// </summary>
    public float MoveSpeed = 1f;

    //设置2个点来决定宠物跟随位置的悬浮高度
    Vector3 petFellowHight = new Vector3(0, 2, 0);
    Vector2 PetFellowDistance = new Vector2(3, .5f);//最小最大距离

    public GameObject player = null;

    Vector3 playerPos = Vector3.zero;
    Vector3 playerRota = Vector3.zero;

    float distance = 0;
    float loolAtTarget = 0;

    /// <summary>
    /// Offsets are relative to the player before the lift. Their y values run from -2 to 1, so with
    /// the lift the points sit 0 to 3 units above the player.
    /// </summary>
    List<List<Vector3>> helper01StandPoints = new List<List<Vector3>>() {
    new List<Vector3>(){new Vector3(1.50f, -2.00f, 0.00f), new Vector3(2.00f, 0.00f, 1.00f), new Vector3(1.50f, 0.00f, 1.52f), new Vector3(0.58f, -1.00f, 1.87f), new Vector3(-0.36f, -0.50f, 1.87f), new Vector3(-1.23f, -2.00f, 1.43f), new Vector3(-1.39f, 0.00f, 0.46f), new Vector3(-1.26f, 0.50f, -0.19f), new Vector3(-0.37f, 0.00f, -0.88f), new Vector3(0.63f, -0.50f, -0.88f), new Vector3(1.77f, 1.00f, -0.15f), new Vector3(1.71f, -1.50f, 0.61f), new Vector3(0.88f, -1.50f, 1.15f), new Vector3(-0.02f, -1.00f, 1.31f), new Vector3(-0.98f, -0.50f, 0.91f), new Vector3(-1.78f, -2.00f, -0.04f), new Vector3(-1.14f, 0.00f, -1.26f), new Vector3(0.17f, 0.00f, -1.82f), new Vector3(1.17f, -2.00f, -1.82f), new Vector3(1.99f, 1.00f, -1.06f) },
    new List<Vector3>(){new Vector3(2.00f,  -2.00f,  0.00f), new Vector3(1.80f,  0.00f,  0.92f), new Vector3(1.16f,  0.00f,  1.44f), new Vector3(0.14f,  -1.00f,  1.44f), new Vector3(-1.01f,  -0.50f,  1.15f), new Vector3(-0.64f,  -2.00f,  0.07f), new Vector3(-1.68f,  0.00f,  -0.57f), new Vector3(-0.56f,  0.50f,  -1.42f), new Vector3(0.44f,  0.00f,  -1.42f), new Vector3(0.78f,  -0.50f,  -0.39f), new Vector3(2.01f,  1.00f,  -0.39f), new Vector3(1.01f,  -1.50f,  -0.39f), new Vector3(1.91f,  -1.50f,  0.46f), new Vector3(1.48f,  -1.00f,  1.38f), new Vector3(0.69f,  -0.50f,  0.84f), new Vector3(0.04f,  -2.00f,  1.58f), new Vector3(-0.80f,  0.00f,  1.58f), new Vector3(-0.10f,  0.00f,  0.53f), new Vector3(-1.32f,  -2.00f,  0.26f), new Vector3(-1.00f,  1.00f,  -1.00f) },
    new List<Vector3>(){new Vector3(-1.00f,  -2.00f,  -1.00f), new Vector3(0.00f,  0.00f,  -1.00f), new Vector3(1.00f,  0.00f,  -1.00f), new Vector3(2.00f,  -1.00f,  -1.00f), new Vector3(1.69f,  -0.50f,  0.52f), new Vector3(1.12f,  -2.00f,  0.65f), new Vector3(0.38f,  0.00f,  0.50f), new Vector3(-0.40f,  0.50f,  0.83f), new Vector3(-1.08f,  0.00f,  1.67f), new Vector3(-1.74f,  -0.50f,  1.07f), new Vector3(-0.42f,  1.00f,  -0.60f), new Vector3(1.13f,  -1.50f,  -0.73f), new Vector3(1.72f,  -1.50f,  1.69f), new Vector3(0.14f,  -1.00f,  1.69f), new Vector3(-1.04f,  -0.50f,  0.46f), new Vector3(-0.63f,  -2.00f,  -1.19f), new Vector3(1.07f,  0.00f,  -1.53f), new Vector3(1.90f,  0.00f,  -0.61f), new Vector3(1.50f,  -2.00f,  0.00f), new Vector3(2.00f,  1.00f,  0.00f) },
    new List<Vector3>(){new Vector3(1.50f,  -2.00f,  0.00f), new Vector3(2.00f,  0.00f,  0.96f), new Vector3(1.36f,  0.00f,  1.55f), new Vector3(0.50f,  -1.00f,  1.66f), new Vector3(-0.24f,  -0.50f,  1.02f), new Vector3(1.28f,  -2.00f,  0.39f), new Vector3(1.34f,  0.00f,  0.39f), new Vector3(-1.36f,  0.50f,  0.39f), new Vector3(-0.59f,  0.00f,  -0.82f), new Vector3(0.28f,  -0.50f,  -1.35f), new Vector3(1.54f,  1.00f,  -0.82f), new Vector3(1.93f,  -1.50f,  0.56f), new Vector3(-0.13f,  -1.50f,  1.68f), new Vector3(-0.79f,  -1.00f,  1.07f), new Vector3(-0.73f,  -0.50f,  -0.22f), new Vector3(0.12f,  -2.00f,  -0.76f), new Vector3(1.22f,  0.00f,  -0.76f), new Vector3(1.16f,  0.00f,  1.48f), new Vector3(-0.81f,  -2.00f,  1.48f), new Vector3(-0.14f,  1.00f,  0.73f) },
    new List<Vector3>(){new Vector3(2.00f,  -2.00f,  1.00f), new Vector3(1.21f,  0.00f,  1.00f), new Vector3(0.44f,  0.00f,  0.64f), new Vector3(1.20f,  -1.00f,  -0.19f), new Vector3(0.82f,  -0.50f,  -0.66f), new Vector3(1.82f,  -2.00f,  -0.66f), new Vector3(0.61f,  0.00f,  -1.84f), new Vector3(-0.95f,  0.50f,  -1.84f), new Vector3(-1.29f,  0.00f,  -1.11f), new Vector3(-0.49f,  -0.50f,  -0.60f), new Vector3(0.51f,  1.00f,  -0.60f), new Vector3(1.54f,  -1.50f,  -1.92f), new Vector3(-0.43f,  -1.50f,  -1.27f), new Vector3(-1.14f,  -1.00f,  -0.69f), new Vector3(-1.58f,  -0.50f,  0.45f), new Vector3(-0.51f,  -2.00f,  1.10f), new Vector3(0.49f,  0.00f,  1.10f), new Vector3(1.28f,  0.00f,  0.41f), new Vector3(1.67f,  -2.00f,  -1.28f), new Vector3(0.01f,  1.00f,  -1.28f) }
    };

    /// <summary>
    /// pos is the pet's logical position; transform.position chases it. Both start at the pet's
    /// own position (set in Start) so the first call takes a point at once.
    /// </summary>
    Vector3 pos;
    /// <summary>
    /// targetPos equals pos only after pos has arrived, and that equality is what lets
    /// UpdateFixedPathMove take the next point.
    /// </summary>
    Vector3 targetPos;

    List<Vector3> pathPoint = new List<Vector3>();
    /// <summary>
    /// Counts the points already taken from pathPoint.
    /// </summary>
    int pathIndex = 0;

    //宠物旋转

    float dir = 0;
    /// <summary>
    /// A targetDir of zero means no smoothed turn is running, and UpdateRotation returns at once.
    /// </summary>
    float targetDir = 0;
    float lerpSpeed = 0;
    /// <summary>
    /// 宠物旋转速度
    /// </summary>
    float rotateSpeed = 0;

    void Start()
    {
        pos = targetPos = transform.position;
    }

    void Update()
    {
        // Does nothing until a player is assigned.
        if (player == null) return;
        playerPos = player.transform.position;
        playerRota = player.transform.eulerAngles;

        // Horizontal offset from the pet to the player; height is ignored.
        float x = playerPos.x - transform.position.x;
        float z = playerPos.z - transform.position.z;


        // Components are cut to whole numbers first. An offset of (2.9, 3.9) becomes (2, 3),
        // giving sqrt(13), about 3.61, instead of about 4.86.
        distance = Magnitude(new Vector2Int((int)x, (int)z));

        UpdatePetMove();
        UpdateRotation();
    }
    private void UpdatePetMove()
    {
        // The fixed path runs while pathIndex + 1 is below Count. Once pathIndex reaches Count - 1
        // a new list is chosen, and the pet keeps heading to the point already set until it
        // arrives.
        if (pathPoint.Count > 0 && pathIndex + 1 < pathPoint.Count)
        {
            UpdateFixedPathMove();
            return;
        }

        // Choosing a list makes no move this frame; the move resumes on the next frame.
        UpdatePetHelper01();
    }

    /// <summary>
    /// 跟随路径方式
    /// </summary>
    private void UpdateFixedPathMove()
    {

        if (targetPos == pos)
        {
            // The player position is read when the point is taken, so later player movement does
            // not shift a point already chosen.
            targetPos = petFellowHight + pathPoint[pathIndex] + playerPos;//取点（本身）, 加取点（路径即时累加+ 悬浮高度）
            pathIndex++;
        }
        SetPetMoveToPoint(targetPos);
    }
    private void UpdatePetHelper01()
    {
        // The int Range excludes its upper bound, so any of the five lists can come up, including
        // the one just used.
        int petCrewState = Random.Range(0, helper01StandPoints.Count);
        pathPoint = helper01StandPoints[petCrewState];
        pathIndex = 0;
    }

    private float CalcRotateAngle(float angle1, float angle2)
    {
        // The C# remainder keeps the sign of the difference. With angle1 350 and angle2 10, the
        // remainder is 340, cut to -20, so the result is 330.
        float deltaAngle = (angle1 - angle2) % 360.0f;
        if (deltaAngle > 180.0f)
            deltaAngle -= 360.0f;

        return angle1 + deltaAngle;
    }

    private void StopRotate()
    {
        targetDir = 0;
        lerpSpeed = 0;
    }

    private void StartRotate(float tarDir)
    {
        // A dir of zero (the starting heading) makes the turn instant instead of smoothed.
        if (dir == 0)
        {
            SetRotation(tarDir);
        }
        else
        {
            lerpSpeed = 0;
            targetDir = CalcRotateAngle(dir, tarDir);
            // The speed is seven times the angle to cover, so a smoothed turn takes about 1/7
            // second whatever its size.
            rotateSpeed = (targetDir - dir) * 7;
        }
    }

    private void SetRotation(float dir)
    {
        // Clears targetDir so that UpdateRotation stops stepping after a direct set.
        StopRotate();

        this.dir = dir;
        transform.localEulerAngles = new Vector3(0f, dir, 0f);
    }

    private void UpdateRotation()
    {
        if (targetDir == 0) return;

        float deltaDir = rotateSpeed * Time.deltaTime;
        // Finishes when this frame's step would reach or pass the target, then stores the target
        // reduced by the remainder of 360.
        if (Mathf.Abs(deltaDir) >= Mathf.Abs(targetDir - dir))
        {
            SetRotation(targetDir % 360);
        }
        else
        {
            dir += deltaDir;
            transform.localEulerAngles = new Vector3(0f, dir, 0f);
        }
    }

    void LookAt(float x, float z, bool animation)
    {
        float deltaX = x - pos.x;
        float deltaZ = z - pos.z;
        // Skips targets at the pet's own horizontal spot, where there is no direction to face.
        if (deltaX * deltaX + deltaZ * deltaZ < Mathf.Epsilon)
            return;

        // Turns the math angle, measured from +x toward +z, into a yaw measured from +z toward +x;
        // 57.29578 is degrees per radian. A target straight along +z gives 90 - 90 = 0, and one
        // along +x gives 90.
        float rotY = 90 - 57.29578f * Mathf.Atan2(deltaZ, deltaX);
        if (animation)
        {
            StartRotate(rotY);
        }
        else
        {
            SetRotation(rotY);
        }
    }

    float Magnitude(Vector2Int v2)
    {
        return Mathf.Sqrt(v2.x * v2.x + v2.y * v2.y);
    }
    void SetPetMoveToPoint(Vector3 targetPos)
    {
        // Faces from the logical pos, not from the eased transform position.
        LookAt(targetPos.x, targetPos.z, false);

        //目前位置 move to target 位置
        pos = Vector3.MoveTowards(pos, targetPos, Time.deltaTime * MoveSpeed);

        // Closes a fifth of the remaining gap per frame, so a gap of 1 unit becomes 0.8, then
        // 0.64.
        transform.position = Vector3.Lerp(transform.position, pos, 0.2f);

    }
}
