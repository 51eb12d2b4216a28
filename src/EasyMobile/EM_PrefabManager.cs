/*
 * Keeps one scene-persistent EM_PrefabManager and destroys any later copies.
 */
using UnityEngine;

namespace EasyMobile
{
    public class EM_PrefabManager : MonoBehaviour
    {
        public static EM_PrefabManager Instance { get; private set; }

        void Awake()
        {
            if (Instance != null)
            {
                Destroy(gameObject);
                return;
            }

            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        void OnDestroy()
        {
            // The check stops a destroyed duplicate from clearing the surviving instance.
            if (Instance == this)
                Instance = null;
        }
    }
}
