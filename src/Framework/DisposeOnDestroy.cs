/*
 * Component that holds an IDisposable for a GameObject. Add attaches it only to a live object and
 * stores the request; OnDestroy disposes it once and clears the field.
 */
using System;
using UnityEngine;

namespace Framework
{
	public class DisposeOnDestroy : MonoBehaviour
	{
		public IDisposable disposable;

		public static void Add(GameObject gameObject, IDisposable request)
		{
			if(!gameObject) return;
			DisposeOnDestroy d = gameObject.AddMissingComponent<DisposeOnDestroy>();
			d.disposable = request;
		}

		void OnDestroy()
		{
			if(disposable != null)
			{
				disposable.Dispose();
				disposable = null;
			}
		}
	}
}
