using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }
}
