/*
 * Loads one asset of a given type out of the asset bundle that holds its path, either
 * synchronously or as a coroutine, and reports one combined progress value. Both load paths first
 * ask BundleManager which bundle holds the path. They then take a BaseRequest on that bundle
 * through BundleManager.Load and load the asset named by the path's file name without extension.
 * The bundle request is kept for the task's whole lifetime, so Destroy can dispose it and
 * Disconnect can pass on to it. The asset request exists only while the async asset load runs.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace Framework
{
    public class AssetTask : BaseTask
    {
        /// <summary>
        /// Handed to LoadAsset and LoadAssetAsync, so the asset is matched by both name and type.
        /// </summary>
        public Type type;
        /// <summary>
        /// Only ever raised, through SetCache.
        /// </summary>
        public float cacheTime;
        public BaseRequest bundleRequest;
        public AssetBundleRequest assetRequest;
        /// <summary>
        /// Stamped with Time.time by Release when the reference count is 1 after the base release.
        /// </summary>
        public float lastUseTime;
        public UnityEngine.Object asset { get { return res as UnityEngine.Object; } }

        /// <summary>
        /// Share of the progress range given to the bundle load; the asset load fills the remaining
        /// 0.8.
        /// </summary>
        private const float BUNDLE_PROGRESS = 0.2f;

        /// <summary>
        /// The bundle phase maps 0..1 onto 0..0.2 and the asset phase onto 0.2..1; an asset request
        /// at 0.5 gives 0.2 + 0.5 × 0.8 = 0.6. assetRequest is tested first because bundleRequest
        /// stays set after the bundle is loaded.
        /// </summary>
        public override float progress
        {
            get
            {
                if (isDone)
                    return 1f;
                if (assetRequest != null)
                    return Mathf.Lerp(BUNDLE_PROGRESS, 1, assetRequest.progress);
                if (bundleRequest != null)
                    return Mathf.Lerp(0, BUNDLE_PROGRESS, bundleRequest.progress);
                return 0;
            }
        }

        public static AssetTask Create(string path, Type type)
        {
            AssetTask assetTask = new AssetTask();
            assetTask.Init(path, type);
            return assetTask;
        }

        public void Init(string path, Type type)
        {
            base.Init(path);
            this.type = type;
        }

        protected override void LoadSync()
        {
            if (ResourceAsset.instance.mode!= ResourceMode.SimulationMode)
            {
                // Null when no listed bundle matches the path or any of its parent paths.
                var bundlePath = BundleManager.FindBunle(path);
                if (bundlePath == null)
                {
                    Debug.LogError($"{"资源加载失败"} {"BundleManager.FindBunle is Null"}  path：{path}   {"file not exist"}");
                    SetError("file not exist");
                    return;
                }
                // Kept in bundleRequest so Destroy can dispose it and release this asset's hold on
                // the bundle; one left by a stopped async load is let go.
                BaseRequest asyncRequest = bundleRequest;
                // Passing false makes BundleManager finish the bundle now, even when an async load
                // of it is already running.
                bundleRequest = BundleManager.Load(bundlePath, false);
                if (asyncRequest != null)
                    asyncRequest.Dispose();
                if (bundleRequest.isError)
                {
                    Debug.LogError($"{"资源加载失败"} {"bundleRequest is Error"}  path：{path}   {bundleRequest.error}");
                    SetError(bundleRequest.error);
                    return;
                }
                var bundle = bundleRequest.res as AssetBundle;
                // Assets are looked up inside the bundle by file name alone, so
                // 'ui/icons/star.png' is loaded as 'star'.
                var assetName = Path.GetFileNameWithoutExtension(path);
                SetAsset(bundle.LoadAsset(assetName, type));
                return;
            }
        }

        protected override IEnumerator LoadAsync()
        {
            if (ResourceAsset.instance.mode!= ResourceMode.SimulationMode)
            {
                var bundlePath = BundleManager.FindBunle(path);
                if (bundlePath == null)
                {
                    Debug.LogError("AssetTask LoadAsync：" + path + "     file not exist");
                    SetError("file not exist");
                    yield break;
                }
                bundleRequest = BundleManager.Load(bundlePath, true);
                // Resumes once the bundle request, and so the shared bundle task, has finished.
                yield return bundleRequest;
                if (bundleRequest == null)
                {
                    Debug.LogError("bundleRequest is null");
                    SetError("bundleRequest is null");
                    yield break;
                }
                if (bundleRequest.isError)
                {
                    SetError(bundleRequest.error);
                    yield break;
                }
                var bundle = bundleRequest.res as AssetBundle;
                if (bundle == null)
                {
                    Debug.LogError("bundle is null");
                    SetError("bundle is null");
                    yield break;
                }
                var assetName = Path.GetFileNameWithoutExtension(path);
                assetRequest = bundle.LoadAssetAsync(assetName, type);
                yield return assetRequest;
                SetAsset(assetRequest.asset);
                // Cleared so progress falls back on isDone; the bundle request is still held.
                assetRequest = null;
                yield break;
            }
        }

        /// <summary>
        /// Keeps the largest cache time asked for: calls with 5 and then 3 leave 5.
        /// </summary>
        public void SetCache(float cacheTime)
        {
            if (this.cacheTime < cacheTime)
                this.cacheTime = cacheTime;
        }

        /// <summary>
        /// A null result, such as a name not found in the bundle or a type mismatch, turns into an
        /// error instead of a done task with no result.
        /// </summary>
        public void SetAsset(UnityEngine.Object asset)
        {
            if (asset == null)
            {
                SetError("asset not exist");
                return;
            }
            SetDone(asset);
        }

        public override void Release()
        {
            base.Release();
            if (refCount == 1)
            {
                this.lastUseTime = Time.time;
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            if (bundleRequest != null)
            {
                bundleRequest.Dispose();
                bundleRequest = null;
            }
            assetRequest = null;
        }

        /// <summary>
        /// Passes true on to the bundle request; BundleTask.Disconnect, in turn, passes false to
        /// its dependency requests.
        /// </summary>
        public override void Disconnect()
        {
            if (bundleRequest != null)
            {
                bundleRequest.Disconnect(true);
            }
        }
    }
}
