/*
 * Wraps the request of an asset task holding a prefab and creates instances of it, or of a named
 * child when subModel is set. Each instance is linked to this request through DisposeOnDestroy.
 * Instantiate does nothing when the load failed or no prefab can be found.
 */
using UnityEngine;

namespace Framework
{
    public class InstantiateRequest : BaseRequest
    {
        public GameObject gameObject;
        public string subModel;

        /// <summary>
        /// Shares the task of the given request; subModel must be set before Instantiate or isDone
        /// for the child to be chosen.
        /// </summary>
        public InstantiateRequest(BaseRequest request)
            : base(request.task)
        {
        }

        public void Instantiate(Transform parent,bool worldPositionStays)
        {
            if (isError)
                return;
            var task = (AssetTask)this.task;
            var prefab = GetPrefab((GameObject)task.asset);
            if (!prefab)
                return;
            gameObject = Object.Instantiate(prefab, parent, worldPositionStays);
            gameObject.name = task.asset.name;
            DisposeOnDestroy.Add(gameObject, this);
        }

        public void Instantiate(Vector3 position,Quaternion rotation,Transform parent)
        {
            if (isError)
                return;
            var task = (AssetTask)this.task;
            var prefab = GetPrefab((GameObject)task.asset);
            if (!prefab)
                return;
            gameObject = Object.Instantiate(prefab, position,rotation,parent);
            gameObject.name = task.asset.name;
            DisposeOnDestroy.Add(gameObject, this);
        }

        /// <summary>
        /// Without subModel the whole prefab is used. Otherwise Transform.Find looks up the child
        /// by name or path, and a missing prefab or child gives null.
        /// </summary>
        private GameObject GetPrefab(GameObject prefab)
        {
            if (string.IsNullOrEmpty(subModel))
                return prefab;
            if (!prefab)
                return null;
            var t = prefab.transform.Find(subModel);
            if (!t)
                return null;
            return t.gameObject;
        }

        /// <summary>
        /// Counts as done only once an instance exists, the load has failed, or there is nothing to instantiate.
        /// </summary>
        public override bool isDone
        {
            get { return base.isDone && (isError || gameObject || !GetPrefab(((AssetTask)task).asset as GameObject)); }
        }
    }
}
