using UnityEngine;

namespace ZombieMath
{
    public static class Math
    {
        /// <summary>
        /// True with the given chance in percent: RandomRate(5) is true about once in twenty calls.
        /// </summary>
        public static bool RandomRate(float percent)
        {
            return Random.Range(0, 100) < percent;
        }
    }
}
