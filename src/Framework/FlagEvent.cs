/*
 * Registers the child transform named smdimport with FlagMaterialChangeEvent while this object is
 * enabled, applying the current logo at once if one is set, and unregisters it on disable or
 * destroy.
 */
using UnityEngine;

namespace Framework
{
	public class FlagEvent : MonoBehaviour {

		private Transform smdimport;
		private SkinnedMeshRenderer _meshRenderer;

		void Awake () 
		{
			smdimport = transform.Find ("smdimport").transform;
			_meshRenderer = smdimport.GetComponent<SkinnedMeshRenderer> ();
		}
		void OnEnable()
		{
			FlagMaterialChangeEvent.AddFlag (smdimport);
			if (FlagMaterialChangeEvent.m_logo != null) {
				FlagMaterialChangeEvent.UpdateFlagMaterial (smdimport);
			}
		}
		void OnDisable()
		{
			FlagMaterialChangeEvent.RemoveFlag (smdimport);
		}
		void OnDestroy()
		{
			FlagMaterialChangeEvent.RemoveFlag (smdimport);
		}
	}	
}
