/*
 * Loads a Unity scene as a task: outside editor mode it first loads the scene's asset bundle, then
 * loads the scene named after the path's file name. Progress gives the bundle stage the range 0 to
 * 0.5 and scene loading the range 0.5 to 1. Destroy disposes the bundle request.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Framework;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Framework
{
    public class SceneTask : BaseTask
    {
        public LoadSceneMode mode;

        public BaseRequest bundleRequest;
        public AsyncOperation asyncOperation;
        private const float BUNDLE_PROGRESS = 0.5f;
        
        public override float progress
        {
            get
            {
                if (isDone)
                    return 1f;

                // This is checked before the bundle, so scene progress wins once loading starts:
                // asyncOperation.progress 0.4 gives 0.5 + 0.4 × 0.5 = 0.7, while bundle progress
                // 0.6 alone gives 0.3.
                if (asyncOperation != null)
                    return Mathf.Lerp(BUNDLE_PROGRESS, 1f, asyncOperation.progress);

                if (bundleRequest != null)
                    return Mathf.Lerp(0f, BUNDLE_PROGRESS, bundleRequest.progress);

                return 0f;
            }
        }

        public static SceneTask Create(string path, LoadSceneMode mode)
        {
            SceneTask task = new SceneTask();
            task.Init(path, mode);
            return task;
        }

        public void Init(string path, LoadSceneMode mode)
        {
            Init(path);
            this.mode = mode;
        }
        
        protected override void LoadSync()
        {
            if(ResourceAsset.instance.mode != ResourceMode.Editor)
            {
                bundleRequest = ResourceManager.LoadBundle(path);

                if(bundleRequest.isError)
                {
                    // On a bundle error the task ends with that error and the scene load is
                    // skipped.
                    SetError(bundleRequest.error);
                    return;
                }

                // For example, the path assets/town.unity would load the scene town.
                string sceneName = Path.GetFileNameWithoutExtension(path);
                SceneManager.LoadScene(sceneName, mode);
            }
            
            // In editor mode nothing is loaded here, and the task is simply marked done.
            SetDone(null);
        }

        protected override IEnumerator LoadAsync()
        {
            if(!ResourceManager.editorMode)
            {
                bundleRequest = ResourceManager.LoadBundleAsync(path);
                yield return bundleRequest;

                if(bundleRequest.isError)
                {
                    SetError(bundleRequest.error);
                    yield break;
                }

                string sceneName = Path.GetFileNameWithoutExtension(path);
                asyncOperation = SceneManager.LoadSceneAsync(sceneName, mode);
            }
            
            yield return asyncOperation;
            SetDone(null);
            asyncOperation = null;
        }
        
        public override void Destroy()
        {
            base.Destroy();

            if(bundleRequest != null)
            {
                bundleRequest.Dispose();
                bundleRequest = null;
            }
            asyncOperation = null;
        }
        
        public override void Disconnect()
        {
            // Only the bundle request is disconnected; a running scene operation is left alone.
            if(bundleRequest != null)
                bundleRequest.Disconnect(true);
        }
    }
}
