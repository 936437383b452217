/*
 * Sends HTTP GET or form POST requests as coroutines on the singleton and waits for each to
 * finish. The request is disposed afterwards, and nothing reads the response or the error state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace Framework
{
    /// <summary>
    /// 网络请求管理器
    /// </summary>
    public class HttpManager : MonoSingleton<HttpManager>
    {
        /// <summary>
        /// Http请求再封装，调用前可先判断StringTool.IsEngHttpUrl
        /// </summary>
        /// <param name="url">Http请求Url</param>
        public void HttpRequest(string url)
        {
            StartCoroutine(GetRequest(url));
        }

        public void HttpPost(string url, WWWForm form)
        {
            StartCoroutine(PostRequest(url,form));
        }
        
        private IEnumerator GetRequest(string url)
        {
            // The using block disposes the request only after SendWebRequest has completed.
            using (UnityWebRequest webRequest = UnityWebRequest.Get(url))
            {
                // 开始进行网络请求 异步 等待请求完成
                yield return webRequest.SendWebRequest();
            }
        }
        private IEnumerator PostRequest(string url, WWWForm form)
        {
            using (UnityWebRequest webRequest = UnityWebRequest.Post(url,form))
            {
                // 开始进行网络请求 异步 等待请求完成
                yield return webRequest.SendWebRequest();
            }
           
        }

    }
}
