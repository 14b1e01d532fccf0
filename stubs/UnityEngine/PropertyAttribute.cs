using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class PropertyAttribute : System.Attribute { }
}
