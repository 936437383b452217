/*
 * Keeps at most one loaded asset request and one in-flight async request per loader, and releases
 * the old asset only after a new one finishes. Async loads run as a coroutine on Main.instance and
 * pass the asset to the callback given at construction. Dispose stops any pending load and
 * releases the held asset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
	/// <summary>
	/// 资源加载器
	/// </summary>
	public class AssetLoader : IDisposable
	{
		public System.Action<UnityEngine.Object> loadCallback;
		public BaseRequest request;
		public BaseRequest loadingRequest;
		public bool isLoading { get { return loadingRequest != null && !loadingRequest.isDone; } }
		private Coroutine m_Cortoutine;

		public AssetLoader(Action<UnityEngine.Object> loadCallback)
		{
			this.loadCallback = loadCallback;
		}

		/// <summary>
		/// Asking for the path that is already loading or loaded returns without invoking the
		/// callback again; a different path cancels the pending load and releases the old asset
		/// first.
		/// </summary>
		public void Load(string path, Type type, float cacheTime = -1)
		{
			if (loadingRequest != null)
			{
				if (loadingRequest.path == path)
				{
					return;
				}
				else
				{
					StopLoad();
				}
			}
			if (request != null)
			{
				if (request.path == path)
				{
					return;
				}
				else
				{
					request.Dispose();
				}
			}
			request = ResourceManager.LoadAsset(path, type, cacheTime);
			loadCallback?.Invoke(request.asset);
		}

		public BaseRequest LoadAsync(string path, Type type, float cacheTime = -1)
		{
			if(loadingRequest != null)
			{
				if(loadingRequest.path == path)
				{
					return loadingRequest;
				}
				else
				{
					StopLoad();
				}
			}
			if(request != null && request.path == path)
			{
				return request;
			}
			m_Cortoutine = Main.instance.StartCoroutine(DoLoad(path, type, cacheTime));
			// Unity runs DoLoad up to its first yield inside StartCoroutine, so loadingRequest is
			// already set when this returns.
			return loadingRequest;
		}

		private IEnumerator DoLoad(string path, Type type, float cacheTime)
		{
			loadingRequest = ResourceManager.LoadAssetAsync(path, type, cacheTime);
			yield return loadingRequest;
			// Stops quietly if the pending request was cleared or disposed while waiting.
			if(loadingRequest == null || loadingRequest.disposed)
			{
				yield break;
			}
			loadCallback?.Invoke(loadingRequest.asset);
			if(request != null)
			{
				request.Dispose();
			}
			request = loadingRequest;
			loadingRequest = null;
			m_Cortoutine = null;
		}

		public void StopLoad()
		{
			if (loadingRequest != null)
			{
				loadingRequest.Dispose();
				loadingRequest = null;
			}
			if(m_Cortoutine != null)
			{
				Main.instance.StopCoroutine(m_Cortoutine);
				m_Cortoutine = null;
			}
		}

		private void Unload()
		{
			if (request != null)
			{
				request.Dispose();
				request = null;
			}
		}

		public void Dispose()
		{
			StopLoad();
			Unload();
		}
	}
}
