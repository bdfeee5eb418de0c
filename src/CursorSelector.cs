using UnityEngine;

namespace Com.LudumDare.Sacrifice{
// Manage the display of the 3 player's selected items near the mouse position
public class CursorSelector : MonoBehaviour
{
    /// <summary>
    /// 0 means no icon; otherwise the value is the index in cursors plus one.
    /// </summary>
    public int currentCursor;
    public GameObject[] cursors;

    /// <summary>
    /// Change the sprite if type changed
    /// </summary>
    void Update()
    {
        if(CheckChangeCursor())
        {
            // Disable all icons
            foreach (GameObject cursor in cursors)
            {
                cursor.SetActive(false);
            }

            // And enable the current icon
            if(currentCursor != 0)
            {
                // With Weapon ids 0-3, Balm ids 0-3 and Part ids 0-3, cursors needs at least 12
                // entries; an id of 4 or more overlaps the next block or goes out of range.
                cursors[currentCursor - 1].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Check if we have to change sprite
    /// </summary>
    /// <returns></returns>
    public bool CheckChangeCursor()
    {
        int backupID = currentCursor;

        switch(GameManager.currentType)
        {
            case GameManager.ObjectType.None:
                currentCursor = 0; 
            break;

            case GameManager.ObjectType.Weapon:
                // Weapons use slots 1-4, balms 5-8 and parts 9-12; for example Balm with id 2
                // gives 7, which shows cursors[6].
                currentCursor = 1 + GameManager.objectID;
            break;

            case GameManager.ObjectType.Balm:
                currentCursor = 5 + GameManager.objectID;
            break;

            case GameManager.ObjectType.Part:
                currentCursor = 9 + GameManager.objectID;
            break;
        }

        // Icons are toggled only when the computed slot differs, not every frame.
        if(backupID == currentCursor) return false;
        else return true;
    }
}
}
