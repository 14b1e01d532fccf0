using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// The level's camera. It takes the swing speed the player set, by which the player's drag turns
    /// the view, follows the player's position and facing, and plays the level music on its AudioSource.
    /// </summary>
    public class BaseCameraScript : MonoBehaviour
    {
        public float cameraSwingSpeed;
        protected AudioSource audioSource;

        public void Awake()
        {
            cameraSwingSpeed = GameApp.GetInstance().GetGameState().cameraSwingSpeed;
            audioSource = GetComponent<AudioSource>();
            SetMusic(Singleton<SoundManager>.Instance.MusicOn);
        }

        public void LateUpdate()
        {
            Transform player = GameApp.GetInstance().GetGameScene().GetPlayer().transform;
            transform.position = player.position;
            transform.rotation = player.rotation;
        }

        public void SetMusic(bool on)
        {
            audioSource.mute = !on;
        }
    }
}
