/*
 * Moves trans along catmul.GetPoint as a parameter runs from 0 to 1, once per activation, and
 * switches the XWeaponTrail components under trans on and off. OnEnable builds a CatmulRom from
 * the points' current positions and part, and gathers the trails. SetTrail(true) starts a flight.
 * When the parameter reaches 1, the object jumps back to the start and SetTrail(false) ends the
 * flight. It also runs in edit mode. OnDisable drops catmul, so points moved while disabled are
 * read again on the next enable.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 途径多个点的怪物飞行特效
    /// </summary>
    [ExecuteInEditMode]
    public class MonsterFlyEffect : MonoBehaviour
    {
        public GameObject[] points;
        /// <summary>
        /// Parameter units per second; 0.3 makes one flight take about 3.3 seconds.
        /// </summary>
        public float speed = 0.3f;
        [Range(1, 200)]
        public int part = 20;
        public Transform trans;
        private List<Vector3> posList = new List<Vector3>();
        private List<Vector3> pointList = new List<Vector3>();

        private CatmulRom catmul;
        XftWeapon.XWeaponTrail[] trail;

        private float timer;

        private bool isActive;

        private void OnEnable()
        {
            posList.Clear();
            for (int i = 0; i < points.Length; i++)
            {
                posList.Add(points[i].transform.position);
            }
            catmul = new CatmulRom(posList, part);
            pointList.Clear();
            List<Vector3> temp = catmul.GetPoints();
            for(int i = 0; i < temp.Count; i++)
            {
                pointList.Add(temp[i]);
            }

            if (trans != null)
            {
                trail = trans.GetComponentsInChildren<XftWeapon.XWeaponTrail>();
            }
        }

        private void Update()
        {
            // Nothing moves before OnEnable has built catmul or while trans is unset.
            if (catmul == null || trans == null)
            {
                return;
            }
            if(!isActive)
            {
                return;
            }

            // The parameter reaches exactly 1 thanks to the clamp below; the next frame puts trans
            // back at the start and stops the flight until SetTrail(true) is called again.
            if (timer >= 1)
            {
                timer = 0;
                trans.position = catmul.GetPoint(timer);
                SetTrail(false);
            }
            else
            {
                trans.position = catmul.GetPoint(timer);
            }
            timer += Time.deltaTime * speed;
            timer = Mathf.Clamp(timer, 0f, 1f);
        }
        /// <summary>
        /// 设置拖尾的激活状态
        /// </summary>
        /// <param name="isActive">是否激活</param>
        public void SetTrail(bool isActive)
        {
            // Set even when no trails were found, so the flight still runs.
            this.isActive = isActive;
            if (trail != null)
            {
                for (int i = 0; i < trail.Length; i++)
                {
                    if (trail[i] != null)
                    {
                        if (isActive)
                        {
                            // Checked against activeSelf, so calling with the current state does
                            // nothing.
                            if (!trail[i].gameObject.activeSelf)
                            {
                                trail[i].Activate();
                            }
                        }
                        else
                        {
                            if (trail[i].gameObject.activeSelf)
                            {
                                trail[i].Deactivate();
                            }
                        }
                    }
                }
            }
        }

        private void OnDisable()
        {
            catmul = null;
            timer = 0;
            isActive = false;
        }
    }
}
