using UnityEngine;

namespace Com.LudumDare.Sacrifice{
    // Follow the mouse position on the screen
    public class CursorFollower : MonoBehaviour
    {
        // Update is called once per frame
        void Update()
        {
            // Sets the position straight from screen pixels, so this only lines up on a
            // screen-space overlay canvas.
            this.transform.position = Input.mousePosition;
        }
    }
}
