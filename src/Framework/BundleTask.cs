/*
 * Loads one asset bundle by name after its direct dependencies from the manifest. Each dependency
 * is taken as a BaseRequest through BundleManager.Load, so a bundle shared by several others has
 * one task. The async path first downloads the bundle file when it is missing locally, then waits
 * for all dependency requests before it produces the bundle. A failed dependency fails this task
 * with the same message. Destroy unloads the bundle and disposes every request the task holds on
 * other tasks.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace Framework
{
    public class BundleTask : BaseTask
    {
        /// <summary>
        /// Passed to AssetBundle.Unload in Destroy, where true also unloads objects loaded from the
        /// bundle; Disconnect sets it to false so those objects are kept.
        /// </summary>
        public bool unloadAll = true;
        /// <summary>
        /// Shared by all tasks: picks the async file API over LoadFromFile in LoadAsync.
        /// </summary>
        public static bool loadFromFileAsync = false;
        public DownloadRequest downloadRequest;
        public AssetBundleCreateRequest bundleRequest;
        public BaseRequest[] dependiences;
        public AssetBundle bundle
        {
            get { return res as AssetBundle; }
        }

        /// <summary>
        /// Plain average over the parts present: each dependency, a running download, and an async
        /// bundle creation, which always counts as 1. Two dependencies at 1 and 0.5 with nothing
        /// else give 0.75.
        /// </summary>
        public override float progress
        {
            get
            {
                if (isDone)
                    return 1f;
                var count = 0;
                var total = 0f;
                if (dependiences != null)
                {
                    for (var i = 0; i < dependiences.Length; i++)
                    {
                        count++;
                        total += dependiences[i].progress;
                    }
                }
                if (downloadRequest != null)
                {
                    count++;
                    total += downloadRequest.progress;
                }
                if (bundleRequest != null)
                {
                    count++;
                    total++;
                }
                if (count == 0)
                    return 0f;
                return total / count;
            }
        }

        public static BundleTask Create(string path)
        {
            var bundleTask = new BundleTask();
            bundleTask.Init(path);
            return bundleTask;
        }

        /// <summary>
        /// Returns the first dependency error in array order, or null when every dependency is
        /// fine.
        /// </summary>
        private string GetDependenciesError()
        {
            if (dependiences != null)
            {
                for (var i = 0; i < dependiences.Length; i++)
                {
                    if (dependiences[i].isError)
                        return dependiences[i].error;
                }
            }
            return null;
        }

        private void SetBundle(AssetBundle bundle)
        {
            if (bundle == null)
            {
                Debug.LogError("SetBundle：" + path + "     file not exist");
                SetError("file not exist");
                return;
            }
            SetDone(bundle);
        }

        protected override void LoadSync()
        {
            LoadDependices(false);
            var error = GetDependenciesError();
            if (!string.IsNullOrEmpty(error))
            {
                SetError(error);
                return;
            }
            SetBundle(BundleManager.LoadFromFile(path));
        }

        /// <summary>
        /// Dependencies are requested first, so they load while this bundle's file is downloaded.
        /// </summary>
        protected override IEnumerator LoadAsync()
        {
            LoadDependices(true);
            // A missing local file is fetched using its entry in the local bundle list; without an
            // entry the task fails.
            if (!BundlesFile.Exists(path))
            {
                Debug.Log("Download: " + path);
                var info = HotUpdatePorcessMgr.localBundles != null ? HotUpdatePorcessMgr.localBundles.GetInfo(path) : null;
                if (info == null)
                {
                    Debug.LogError("BundleTask LoadAsync：file not exist");
                    SetError("file not exist");
                    yield break;
                }
                downloadRequest = BundlesFile.Download(info, 0, 0);
                yield return downloadRequest;
                Debug.Log("Download Success: " + path);
                downloadRequest.Dispose();
                downloadRequest = null;
            }
            if (loadFromFileAsync)
            {
                // This bundle's own file read starts before the wait on dependencies, so both run
                // at the same time.
                bundleRequest = BundleManager.LoadFromFileAsync(path);
            }
            yield return new WaitAll(dependiences);
            var error = GetDependenciesError();
            if (!string.IsNullOrEmpty(error))
            {
                SetError(error);
                yield break;
            }
            if (loadFromFileAsync)
            {
                yield return bundleRequest;
                SetBundle(bundleRequest.assetBundle);
                bundleRequest = null;
            }
            else
            {
                SetBundle(BundleManager.LoadFromFile(path));
            }
        }

        private static Stack<string> m_LoadStack = new Stack<string>();

        /// <summary>
        /// Pushes this bundle before requesting its dependencies. In a synchronous load, each
        /// dependency's LoadDependices runs inside this loop, so a name already on the stack
        /// belongs to a bundle further up the chain and is skipped. If A needs B and B needs A,
        /// loading A pushes A and loads B, and B then skips A.
        /// </summary>
        private void LoadDependices(bool async)
        {
            var manifest = BundleManager.manifest;
            if (manifest)
            {
                var deps = manifest.GetDirectDependencies(path);
                if (deps != null && deps.Length > 0)
                {
                    m_LoadStack.Push(path);
                    var baseReqs = new List<BaseRequest>(deps.Length);
                    for (int i = 0; i < deps.Length; i++)
                    {
                        if (!m_LoadStack.Contains(deps[i]))
                        {
                            baseReqs.Add(BundleManager.Load(deps[i], async));
                        }
                    }
                    // Holds only the requests actually made; skipped cyclic ones are not included.
                    // Those of a stopped async load are let go.
                    if (dependiences != null)
                        for (int i = 0; i < dependiences.Length; i++)
                            dependiences[i].Dispose();
                    dependiences = baseReqs.ToArray();
                    m_LoadStack.Pop();
                }
            }
        }

        /// <summary>
        /// The bundle is unloaded before base.Destroy runs, with unloadAll deciding whether its
        /// loaded objects go too. Then the download and dependency requests are disposed.
        /// </summary>
        public override void Destroy()
        {
            
            if (bundle != null)
                bundle.Unload(unloadAll);
            base.Destroy();
            if (downloadRequest != null)
            {
                downloadRequest.Dispose();
                downloadRequest = null;
            }
            if (bundleRequest != null)
            {
                bundleRequest = null;
            }
            if (dependiences != null)
            {
                for (int i = 0; i < dependiences.Length; i++)
                {
                    dependiences[i].Dispose();
                }
                dependiences = null;
            }
        }

        /// <summary>
        /// Keeps this bundle's loaded objects on a later unload and passes false down to each
        /// dependency request.
        /// </summary>
        public override void Disconnect()
        {
            unloadAll = false;
            if (dependiences != null)
            {
                for (int i = 0; i < dependiences.Length; i++)
                {
                    dependiences[i].Disconnect(false);
                }
            }
        }
    }
}
