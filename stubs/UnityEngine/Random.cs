using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Random
    {
        public static int Range(int minInclusive, int maxExclusive) { return default; }
    }
}
