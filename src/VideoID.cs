using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public enum VideoID { }
