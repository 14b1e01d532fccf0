using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera main { get { return default; } }
        public float fieldOfView { get; set; }
        public float aspect { get; set; }
        public Ray ViewportPointToRay(Vector3 pos) { return default; }
    }
}
