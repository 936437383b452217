/*
 * Component that forwards Unity's lifecycle, application and trigger messages to public delegate
 * fields, so other code can hook them without writing its own MonoBehaviour. Each handler invokes
 * its delegate only when one is assigned, passing the focus, pause or collider argument through.
 * The handlers are protected virtual, so a subclass that overrides one replaces the forwarding
 * unless it calls the base method.
 */
using System;
using UnityEngine;

namespace Framework
{
	public class MonoCallback : MonoBehaviour 
	{
		public Action start;
		/// <summary>
		/// When the component is added with AddComponent on an active object, OnEnable runs inside
		/// that call, before the caller can assign this field. start assigned right after the call
		/// still runs.
		/// </summary>
		public Action onEnable;
		public Action onDisable;
		public Action update;
		public Action fixedUpdate;
		public Action lateUpdate;
		public Action onDestroy;
		public Action<bool> onApplicationFocus;
		public Action<bool> onApplicationPause;
		public Action onApplicationQuit;
		public Action<Collider> onTriggerEnter;

		protected virtual void Start() {if(start != null) start();}
		protected virtual void OnEnable() {if(onEnable != null) onEnable();}
		protected virtual void OnDisable() {if (onDisable != null) onDisable();}
		protected virtual void Update() {if(update != null) update();}
		protected virtual void FixedUpdate() { if (fixedUpdate != null) fixedUpdate(); }
		protected virtual void LateUpdate() { if (lateUpdate != null) lateUpdate(); }
		protected virtual void OnDestroy() { if (onDestroy != null) onDestroy(); }

		protected virtual void OnApplicationFocus(bool focus) { if (onApplicationFocus != null) onApplicationFocus(focus); }
		protected virtual void OnApplicationPause(bool pause) { if (onApplicationPause != null) onApplicationPause(pause); }
		protected virtual void OnApplicationQuit() { if (onApplicationQuit != null) onApplicationQuit();}
		protected virtual void OnTriggerEnter(Collider other) { if (onTriggerEnter != null) onTriggerEnter(other); }
	}
}
