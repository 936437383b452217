/*
 * Strips callbacks from every UI component under a GameObject, including inactive children. Each
 * UnityEvent is emptied with RemoveAllListeners and then passed to UnityEventBase's non-public
 * PrepareInvoke. PrepareInvoke is reached through a delegate built once by reflection and then
 * cached.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Reflection;
using System;

namespace Framework
{
    /// <summary>
    /// UGUI工具类
    /// </summary>
    public static class UGUIEx
    {
        /// <summary>
        /// This is an open-instance delegate: the UnityEventBase to act on is passed as the first
        /// argument, so one delegate serves every event.
        /// </summary>
        private delegate object PrepareInvokeFunc(UnityEventBase self);
        private static PrepareInvokeFunc m_PrepareInvokeFunc;
        private static PrepareInvokeFunc prepareInvokeFunc
        {
            get
            {
                if (m_PrepareInvokeFunc == null)
                {
                    // The method is bound by name with the NonPublic | Instance flags. If
                    // GetMethod finds nothing, it returns null and CreateDelegate throws on this
                    // first use.
                    m_PrepareInvokeFunc = (PrepareInvokeFunc)Delegate.CreateDelegate(typeof(PrepareInvokeFunc), typeof(UnityEventBase).GetMethod("PrepareInvoke", BindingFlags.NonPublic | BindingFlags.Instance));
                }
                return m_PrepareInvokeFunc;
            }
        }

        private static void ClearUnityEvent(UnityEventBase unityEvent)
        {
            unityEvent.RemoveAllListeners();
            prepareInvokeFunc(unityEvent);
        }

        /// <summary>
        /// 移除UI上挂载的所有回调
        /// </summary>
        /// <param name="root"></param>
        public static void RemoveUIAllListeners(GameObject root)
        {
            if (!root)
            {
                return;
            }
            // The shared Temp<UIBehaviour>.list is filled in place, and inactive children are
            // included.
            var list = Temp<UIBehaviour>.list;
            root.GetComponentsInChildren<UIBehaviour>(true, list);
            for(int i = 0; i < list.Count; i++)
            {
                // The checks run in order and each match ends with continue, so a component has
                // only the events of its first matching type cleared. An InputField loses both of
                // its events and its onValidateInput.
                var item = list[i];
                //Selectable
                if (item is Button button)
                {
                    ClearUnityEvent(button.onClick);
                    continue;
                }
                if (item is Dropdown dropDown)
                {
                    ClearUnityEvent(dropDown.onValueChanged);
                    continue;
                }
                if (item is InputField textInput)
                {
                    ClearUnityEvent(textInput.onEndEdit);
                    textInput.onValidateInput = null;
                    ClearUnityEvent(textInput.onValueChanged);
                    continue;
                }

                //MaskableGraphic
                if (item is MaskableGraphic graphic)
                {
                    ClearUnityEvent(graphic.onCullStateChanged);
                    continue;
                }
                //Scrollbar
                if (item is Scrollbar scrollbar)
                {
                    ClearUnityEvent(scrollbar.onValueChanged);
                    continue;
                }
                //ScrollRect
                if (item is ScrollRect scorllrect)
                {
                    ClearUnityEvent(scorllrect.onValueChanged);
                    continue;
                }
                //Slider
                if (item is Slider slider)
                {
                    ClearUnityEvent(slider.onValueChanged);
                    continue;
                }
                //Toggle
                if (item is Toggle toggle)
                {
                    ClearUnityEvent(toggle.onValueChanged);
                    continue;
                }
            }

            // Clearing the list leaves the shared list holding no references to these components
            // for its next user.
            list.Clear();
        }


    }
}
