using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return default; } }
        public static int height { get { return default; } }
    }
}
