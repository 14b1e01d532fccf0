using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class SpaceAttribute : PropertyAttribute
    {
        public SpaceAttribute(float height) { }
    }
}
