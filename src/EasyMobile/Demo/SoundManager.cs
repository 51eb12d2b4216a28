/*
 * Scene-persistent audio singleton for the demo; the first instance survives scene loads, and
 * later copies destroy themselves.
 */
using UnityEngine;
namespace EasyMobile.Demo
{
    [RequireComponent(typeof(AudioSource))]
    public class SoundManager : MonoBehaviour
    {

        public static SoundManager Instance { get; private set; }
        public AudioClip button;
        private AudioSource audioSource;

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                // A second copy, for example from reloading a scene that contains one, is removed
                // so only the original stays.
                Destroy(gameObject);
            }
        }
        private void Start()
        {
            audioSource = GetComponent<AudioSource>();
        }

        public void PlaySound(AudioClip sound)
        {
            // PlayOneShot lets clips overlap on the one AudioSource instead of cutting each other
            // off.
            audioSource.PlayOneShot(sound);
        }
    }
}
