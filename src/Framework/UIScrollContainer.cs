/*
 * Keeps MaxCount copies of tempGo as children of this transform, named with a 1-based index.
 * Growing takes inactive copies from a pool before instantiating new ones. Shrinking removes items
 * from the end: in play mode they are deactivated into the pool, outside play mode they are
 * destroyed. Awake builds the serialized count, and later MaxCount changes rebuild through the
 * same RefreshScrollView.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace Framework
{
    [LuaCallCSharp(GenFlag.No)]
    public class UIScrollContainer : MonoBehaviour
    {
        [SerializeField]
        private int maxCount = 0;
        private List<GameObject> scrollGoList = new List<GameObject>();

        public int MaxCount
        {
            get { return maxCount; }
            set {
                // Setting the current value returns early, so no refresh happens.
                if (this.maxCount == value)
                {
                    return;
                }
                this.maxCount = value;

                this.RefreshScrollView();
            }
        }

        private List<GameObject> scrollGoPoolList = new List<GameObject>();
        private int oldMaxCount = 0;
        public GameObject tempGo;
        
        /// <summary>
        /// Builds the serialized count, which setting MaxCount to the same value would not.
        /// </summary>
        void Awake()
        {
            this.RefreshScrollView();
        }

        /// <summary>
        /// 获取指定下标下的自定义游戏物体
        /// </summary>
        public GameObject GetScrollGoByIndex(int index)
        {
            // An out-of-range index returns null instead of throwing.
            if (index >= this.scrollGoList.Count || index < 0)
                return null;

            return this.scrollGoList[index];
        }
       
        /// <summary>
        /// 刷新滚动容器物体
        /// </summary>
        private void RefreshScrollView()
        {
            this.oldMaxCount = this.scrollGoList.Count;
            if (maxCount >= this.oldMaxCount)
            {
               
                for (int i = oldMaxCount ; i < maxCount; i++)
                {
                    GameObject go = null;
                    if (scrollGoPoolList.Count > 0)
                    {
                        // Reuses the oldest pooled copy first.
                        go = scrollGoPoolList[0];
                        scrollGoPoolList.RemoveAt(0);
                    }
                    else
                    {
                        go = GameObject.Instantiate(this.tempGo);
                    }
                    
                    // For a tempGo named Item, the children are Item1, Item2 and so on, in list
                    // order.
                    go.name = this.tempGo.name + (i + 1);
                   
                    go.transform.SetParent(this.transform);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;

                    this.scrollGoList.Add(go);
                    go.SetActive(true);
                }
            }
            else
            {
                // Removes from the end backwards; for example, going from 5 to 3 removes index 4,
                // then index 3.
                for (int i = this.oldMaxCount - 1; i >= maxCount; i--)
                {
                    GameObject go = this.scrollGoList[i];
                    this.scrollGoList.RemoveAt(i);
                    if (null != go)
                    {
                        // In play mode, items are kept inactive for reuse; outside play mode, they
                        // are destroyed immediately.
                        if (Application.isPlaying)
                        {
                            this.scrollGoPoolList.Add(go);
                            go.SetActive(false);
                        }
                        else
                        {
                            DestroyImmediate(go);
                        }
                    }
                }
            }
        }



    }
}
