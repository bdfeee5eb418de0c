using UnityEngine;

namespace Com.LudumDare.Sacrifice{
// Script attached to items (Weapon, Balms, Parts)
public class ObjectTaker : MonoBehaviour
{
    // This object is Balm, Weapon or Part and its index
    public GameManager.ObjectType myType;
    /// <summary>
    /// Combined with myType to choose both the cursor slot and the matching check on the body.
    /// </summary>
    public int id;

    // Signal that object is selected by the player
    public void GiveThisItem()
    {
        GameManager.currentType = myType;
        // Selecting an item replaces the previous selection; nothing piles up.
        GameManager.objectID = id;
    }
}
}
