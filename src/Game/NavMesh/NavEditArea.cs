/*
 * Keeps an ordered list of scene objects whose positions form the corners of a closed polygon on
 * the XZ plane. Points can be appended, inserted after an index, or removed, and removing one also
 * destroys its object. CheckLineCross tests whether any two non-adjacent edges of that polygon
 * cross.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game.NavMesh
{
    public class NavEditArea
    {
        public List<GameObject> m_lstPoints = new List<GameObject>();

        public void Add(GameObject obj)
        {
            Debug.Log(obj.name);
            this.m_lstPoints.Add(obj);
            Debug.Log(obj.name);
        }

        public void Insert(GameObject obj, int index)
        {
            // An index at or past the last point appends, so on an empty list -1 or more appends.
            // A smaller valid index places obj right after that point, and other values do
            // nothing.
            if (index >= this.m_lstPoints.Count - 1)
            {
                this.m_lstPoints.Add(obj);
            }
            else if (index >= 0 && index < this.m_lstPoints.Count)
            {
                this.m_lstPoints.Insert(index + 1, obj);
            }
        }

        public bool RemoveAt( int index )
        {
            if( index >= 0 && index < this.m_lstPoints.Count )
            {
                // Destroys the point's object immediately, then drops it from the list.
                UnityEngine.Object.DestroyImmediate(this.m_lstPoints[index]);
                this.m_lstPoints.RemoveAt(index);
                return true;
            }
            return false;
        }

        // 检测线段是否相交
        public bool CheckLineCross()
        {
            Vector2 p1;
            Vector2 p2;
            Vector2 p3;
            Vector2 p4;

            int iCount = this.m_lstPoints.Count;
            // Two or fewer points give no pair of separate edges, so they count as not crossing.
            if (iCount <= 2)
            {
                return true;
            }

            // Example with points A, B, C, D: i=0 compares AB with CD, and i=1 compares BC with
            // the closing edge DA. The first crossing found returns false.
            for (int i = 0; i < iCount - 2; ++i)
            {
                p1.x = this.m_lstPoints[i].transform.position.x;
                p1.y = this.m_lstPoints[i].transform.position.z;
                p2.x = this.m_lstPoints[i + 1].transform.position.x;
                p2.y = this.m_lstPoints[i + 1].transform.position.z;

                for (int j = i + 2; j < iCount; ++j)
                {
                    if (j != iCount - 1)
                    {
                        p3.x = this.m_lstPoints[j].transform.position.x;
                        p3.y = this.m_lstPoints[j].transform.position.z;
                        p4.x = this.m_lstPoints[j + 1].transform.position.x;
                        p4.y = this.m_lstPoints[j + 1].transform.position.z;
                    }
                    else
                    {
                        p3.x = this.m_lstPoints[j].transform.position.x;
                        p3.y = this.m_lstPoints[j].transform.position.z;
                        p4.x = this.m_lstPoints[0].transform.position.x;
                        p4.y = this.m_lstPoints[0].transform.position.z;
                        if (i == 0)
                        {
                            // The closing edge shares point 0 with the first edge, so that pair is
                            // skipped.
                            continue;
                        }
                    }

                    if (NMath.CheckCross(p1, p2, p3, p4))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public void Destroy()
        {
            foreach (GameObject obj in this.m_lstPoints)
            {
                UnityEngine.Object.DestroyImmediate(obj);
            }
            this.m_lstPoints.Clear();
        }


    }
}
