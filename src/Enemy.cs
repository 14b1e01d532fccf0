using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class Enemy { }
}
