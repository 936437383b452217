/*
 * Collects every request loaded through it, sync or async, so that one Dispose call releases the
 * whole batch together instead of each asset separately.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
	/// <summary>
	/// 资源组，这是一种优化方案，可以将一个组内的资源全部加载后再释放
	/// 适用于一次性产生大量资源
	/// </summary>
    public class AssetGroup : IDisposable
    {
		private List<BaseRequest> m_Requests = new List<BaseRequest>();

		public UnityEngine.Object LoadAsset(string path, Type type, float cacheTime = -1)
		{
			BaseRequest request = ResourceManager.LoadAsset(path, type, cacheTime);
			m_Requests.Add(request);
			return request.res as UnityEngine.Object;
		}

		public BaseRequest LoadAssetAsync(string path, Type type, float cacheTime = -1)
		{
			BaseRequest request = ResourceManager.LoadAssetAsync(path, type, cacheTime);
			m_Requests.Add(request);
			return request;
		}

		/// <summary>
		/// Disposes requests in load order, then empties the list so a second Dispose does nothing
		/// and the group can be reused.
		/// </summary>
		public void Dispose()
		{
			for (int i = 0; i < m_Requests.Count; i++)
			{
				m_Requests[i].Dispose();
			}
			m_Requests.Clear();
		}
	}
}
