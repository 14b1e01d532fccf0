using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class BaseCameraScript : MonoBehaviour
    {
        public float cameraSwingSpeed;
        public void SetMusic(bool on) { }
    }
}
