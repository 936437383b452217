/*
 * Loads a model under a given parent through ModelLoader, tilts each loaded model 45 degrees about
 * its local Z axis, and then passes it to the caller's callback. Destroy stops any pending async
 * load and drops the callback, but leaves the current model in place.
 */
using UnityEngine;
using System;


namespace Framework
{

    public class AttachmentModel : ModelLoader
    {
        public string name;

        Action<GameObject> m_LoadCallback;

        public AttachmentModel(Transform parent, Action<GameObject> callback)
            : base(parent, null)
        {
            // The base class gets a null callback, so this is the only callback that fires, and it
            // fires after the tilt is applied.
            m_LoadCallback = callback;
        }

        protected override void OnLoad()
        {
            base.OnLoad();
            Refresh();
            if (m_LoadCallback != null)
            {
                m_LoadCallback(modelObject);
            }
        }

        void Refresh()
        {
            if (modelObject)
            {
                modelObject.transform.localRotation = Quaternion.Euler(0, 0, 45);
            }
        }

        public override void Destroy()
        {

            StopLoad();

            if (m_LoadCallback != null)
            {
                m_LoadCallback = null;
            }
        }
    }
}
