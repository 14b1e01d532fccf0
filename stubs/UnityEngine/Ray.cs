using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray { }
}
