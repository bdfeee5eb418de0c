using UnityEngine;

namespace Com.LudumDare.Sacrifice{
// Script to display the credits panel
public class ToggleActivator : MonoBehaviour
{
    // switch activation of defined object
    public void ToggleActivation(GameObject go)
    {
        // Flips the object's own active flag and ignores whether its parents are active.
        go.SetActive(!go.activeSelf);
    }
}
}
