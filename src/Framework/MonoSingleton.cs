/*
 * Gives each MonoBehaviour subclass T one shared instance. The instance property finds an existing
 * T in the scene or creates a persistent GameObject holding one. Awake claims the slot or removes
 * a second copy. hasInstance checks the slot without creating anything.
 */
using UnityEngine;

namespace Framework
{
	public abstract class MonoSingleton<T>: MonoBehaviour where T:MonoSingleton<T>
	{
		protected static T m_Instance;
		public static T instance
		{
			get
			{
				CheckInstance();
				return m_Instance;
			}
		}
		public static void CheckInstance()
		{
			if(m_Instance == null)
			{
				m_Instance = FindObjectOfType<T>();
				if(m_Instance == null)
				{
					GameObject obj = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(obj);
					m_Instance = obj.AddComponent<T>();
				}
			}
		}

		public static bool hasInstance
		{
			get {return m_Instance != null;}
		}

		protected virtual void Awake()
		{
			if(!m_Instance)
			{
				m_Instance = (T)this;
				if(transform.parent == null)
				{
					// Unity's DontDestroyOnLoad works only on root objects, so a parented instance
					// stays tied to its scene.
					DontDestroyOnLoad(this);
				}
			}
			else if(m_Instance != this)
			{
				Debug.LogErrorFormat("Instance of {0} already exist, this destroyed!", name);
				// Destroy(this) removes only the duplicate component and leaves its GameObject in
				// place.
				Destroy(this);
			}
		}
	}
}
