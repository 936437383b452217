/*
 * A 2D vertex carrying flags. It is chained through next and paired through other. The constructor
 * sets passed and o to false and leaves both links null.
 */
using UnityEngine;

namespace Game.NavMesh
{
    public class NavNode
    {
        public Vector2 vertex;
        //已经通过的Node指针
        public bool passed;

        //是否为主链上的节点(主链包含起点和终点)
        public bool isMain;
        public bool o;
        //是否AOB中的B
        public bool isIns;
        //AOB中的另一节点
        public NavNode other;
        //下一个节点
        public NavNode next;

        public NavNode(Vector2 point, bool isin, bool bMain)
        {
            vertex = point;
            isIns = isin;
            isMain = bMain;
            passed = false;
            o = false;
        }
    }
}
