/*
 * Each Update sums weighted steering terms and clamps velocity plus steering to maxSpeed. It then
 * turns the velocity toward that goal by at most maxTurnSpeed degrees per second and changes its
 * length by at most maxAcceleration per second, then moves and faces along it. Friends' public
 * velocity is read during the loop, so depending on update order a friend's value may be from this
 * frame or the previous one.
 */
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// One animal of an AnimalGroup, driven by the group's tuning fields. Each frame it steers by
    /// a random heading, its friends (centre, distance, speed), the group's birth point, the food
    /// while the group is feeding and away from enemies, then turns and speeds up no faster than
    /// the group allows.
    /// </summary>
    public class Animal : MonoBehaviour
    {
        [HideInInspector]
        public AnimalGroup animalGroup;

        // 当前速度，友方取平均值用
        [HideInInspector]
        public Vector3 velocity;

        Vector3 m_RandDir;
        float m_RandCD;

        void Start()
        {
            // animalGroup has to be assigned before Start, which begins at full speed along the
            // facing.
            velocity = transform.forward * animalGroup.maxSpeed;
        }

        void Update()
        {
            AnimalGroup g = animalGroup;
            float dt = Time.deltaTime;
            Vector3 pos = transform.position;

            // 随机方向，每minCD~maxCD秒换一次
            m_RandCD -= dt;
            // m_RandCD starts at zero, so the first frame picks a direction.
            if (m_RandCD <= 0)
            {
                m_RandDir = Random.insideUnitSphere;
                m_RandCD = Random.Range(g.minCD, g.maxCD);
            }
            Vector3 steer = m_RandDir * g.randWeight;

            // 友群：向中心靠拢，保持距离，速度趋同
            Vector3 center = Vector3.zero, speed = Vector3.zero;
            int friends = 0;
            for (int i = 0; i < g.animalGroup.Count; i++)
            {
                Animal a = g.animalGroup[i];
                if (a == this || !a.gameObject.activeSelf) continue;
                Vector3 d = a.transform.position - pos;
                float dis = d.magnitude;
                if (dis > g.findFriendDis) continue;
                center += a.transform.position;
                speed += a.velocity;
                friends++;
                // The push grows as a friend gets closer: keepFriendDis 2 and distance 0.5 give
                // 0.75 times keepFriendDisWeight, directed away from that friend.
                if (dis < g.keepFriendDis) steer -= d.normalized * (g.keepFriendDis - dis) / g.keepFriendDis * g.keepFriendDisWeight;
            }
            if (friends > 0)
            {
                steer += (center / friends - pos) * g.toFriendsCenterWeight;
                steer += (speed / friends - velocity) * g.keepFriendSpeedWeight;
            }

            // 出生点：按XZ和Y的范围拉回
            Vector3 home = g.transform.position - pos;
            // The pull is linear in the offset over the range: 10 units out with rangeXZ 5 gives
            // twice keepCreaterWeight; the 0.01 floor avoids dividing by zero.
            steer += new Vector3(home.x / Mathf.Max(g.rangeXZ, 0.01f), 0, home.z / Mathf.Max(g.rangeXZ, 0.01f)) * g.keepCreaterWeight;
            steer += Vector3.up * (home.y / Mathf.Max(g.rangeY, 0.01f)) * g.keepCreaterWeightY;

            // 消失阶段飞向最近的食物
            if (g.foodActive)
            {
                Transform food = null;
                for (int i = 0; i < g.foodTrans.Length; i++)
                {
                    // Destroyed or empty entries are skipped, and the nearest remaining food wins
                    // by squared distance.
                    if (g.foodTrans[i] && (!food || (g.foodTrans[i].transform.position - pos).sqrMagnitude < (food.position - pos).sqrMagnitude))
                        food = g.foodTrans[i].transform;
                }
                if (food) steer += (food.position - pos).normalized * g.predationWeight;
            }

            // 逃离敌人
            if (!string.IsNullOrEmpty(g.enemyTag))
            {
                foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(g.enemyTag))
                {
                    Vector3 away = pos - enemy.transform.position;
                    if (away.magnitude < g.escapeDis) steer += away.normalized * g.escapeWeight;
                }
            }

            // 限制角速度与加速度
            Vector3 want = Vector3.ClampMagnitude(velocity + steer, g.maxSpeed);
            float angle = Vector3.Angle(velocity, want);
            // Slerp by maxTurnSpeed*dt/angle caps the turn: with the directions 90 degrees apart,
            // maxTurnSpeed 180 and dt 0.1 give t 0.2, an 18 degree turn; a t above 1 reaches want.
            Vector3 dir = angle > 0 ? Vector3.Slerp(velocity.normalized, want.normalized, g.maxTurnSpeed * dt / angle) : want.normalized;
            velocity = dir.normalized * Mathf.MoveTowards(velocity.magnitude, want.magnitude, g.maxAcceleration * dt);

            transform.position = pos + velocity * dt;
            // LookRotation needs a nonzero direction, so the facing is kept while the animal is
            // stopped.
            if (velocity != Vector3.zero) transform.rotation = Quaternion.LookRotation(velocity);
        }
    }
}
