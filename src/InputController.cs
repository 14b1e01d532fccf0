using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// Reads the touches for the player. A press at x >= 640 (the right half of the 1280-wide
    /// screen, the tutorial's rule) shoots while held, and its horizontal drag swings the view; a
    /// press to the left is the move stick, whose thumb follows the finger's offset from where it
    /// went down.
    /// </summary>
    public class InputController
    {
        public Vector2 moveTouchStartPosition;
        public Vector2 moveThumbPos;
        /// <summary>
        /// The shooting finger's horizontal drag in this frame, in pixels.
        /// </summary>
        public float swingX;

        protected Vector2 shootTouchPosition;

        protected int shootFingerId = -1;
        protected int moveFingerId = -1;

        public bool EnableShootingInput { get; set; }
        public bool EnableMoveInput { get; set; }

        public bool IsShooting
        {
            get { return shootFingerId != -1; }
        }

        public void ProcessInput()
        {
            swingX = 0f;
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                bool isEnded = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
                if (touch.phase == TouchPhase.Began)
                {
                    if (touch.position.x >= 640)
                    {
                        shootFingerId = touch.fingerId;
                        shootTouchPosition = touch.position;
                    }
                    else if (EnableMoveInput)
                    {
                        moveFingerId = touch.fingerId;
                        moveTouchStartPosition = touch.position;
                        moveThumbPos = Vector2.zero;
                    }
                }
                else if (touch.fingerId == shootFingerId && isEnded)
                {
                    shootFingerId = -1;
                }
                else if (touch.fingerId == shootFingerId)
                {
                    swingX += touch.position.x - shootTouchPosition.x;
                    shootTouchPosition = touch.position;
                }
                else if (touch.fingerId == moveFingerId)
                {
                    moveThumbPos = isEnded ? Vector2.zero : touch.position - moveTouchStartPosition;
                    moveFingerId = isEnded ? -1 : moveFingerId;
                }
            }
        }
    }
}
