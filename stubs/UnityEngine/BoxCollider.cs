using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class BoxCollider : Collider { }
}
