using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class InputController
    {
        public bool EnableShootingInput { get; set; }
        public bool EnableMoveInput { get; set; }
        public Vector2 moveTouchStartPosition;
        public Vector2 moveThumbPos;
    }
}
