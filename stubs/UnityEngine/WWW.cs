using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url) { }
        public bool isDone { get { return default; } }
        public string error { get { return default; } }
        public Texture2D texture { get { return default; } }
    }
}
