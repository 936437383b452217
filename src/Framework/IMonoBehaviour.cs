/*
 * Lists Unity's MonoBehaviour lifecycle callbacks as an interface for classes to implement.
 */
using UnityEngine;

namespace Framework
{
	internal interface IMonoBehaviour
	{
		void Awake();
		void Start();
		void Update();
		void LateUpdate();
		void FixedUpdate();
	}
}
