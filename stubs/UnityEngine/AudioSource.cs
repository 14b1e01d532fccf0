using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public float volume { get; set; }
        public void Stop() { }
    }
}
