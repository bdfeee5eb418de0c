using UnityEngine;

namespace Com.LudumDare.Sacrifice{
// Script attached to each part of the body
public class ZoneInteractionManager : MonoBehaviour
{
    // Needed informations
    public GameManager.ObjectType typeNeeded;
    public int idNeeded;

    // Informations about what we are attached to
    public bool isPot;
    public bool isTutorial;

    // Check if what we do is valid
    public void CheckAction(bool isValid)
    {
        // If GameObject is pot, check if the item selected by the player is one pot can have
        if(isPot && GameManager.currentType != typeNeeded) return;

        // Mouse button is up
        if(isValid)
        {
            // This is not the tutorial
            if(!isTutorial)
            {
                // This check if item is the expected one by the current ritual person
                if(GameManager.currentType == typeNeeded && GameManager.objectID == idNeeded)
                {
                    // Each interaction adds one entry, which counts toward actionNeeded in
                    // BodyFinished.
                    GameManager.actions.Add(true);
                }
                else
                {
                    GameManager.actions.Add(false);
                }

                // Reset selected item if this item is the pot
                if(isPot)
                {
                    GameManager.currentType = GameManager.ObjectType.None;
                    // The item is used up on a pot, so the selection is cleared.
                    GameManager.objectID = 0;
                }
                else // If not, this is a person, therefore, blood
                {
                    MakeItBlood();
                }
            }
            else //The tutorial is not passed yet, wait for the player to be done
            {
                if(GameManager.currentType == typeNeeded)
                {
                    // During the tutorial only the type is checked, the id is not, and wrong items
                    // add nothing.
                    GameManager.actions.Add(true);
                    
                }
                MakeItBlood();
            }
        }
        else // If mouse button isn't up, action is invalid
        {
            // An invalid action always counts as a mistake, even during the tutorial, but the
            // tutorial check only looks for a true entry.
            GameManager.actions.Add(false);
            MakeItBlood();
        }

        
    }

    /// <summary>
    /// A blood impact appeared on the player if the ritual person need their blood
    /// </summary>
    public void MakeItBlood()
    {
        // Only weapon ids 0-2 draw blood.
        if(GameManager.currentType == GameManager.ObjectType.Weapon && GameManager.objectID < 3)
        {
            GameObject blood; // This blood impact will be the son of the ritual person, to be modified

            // Blood impact if we are on the tutorial
            if(GetComponent<BodySettings>())
            {
                // A BodySettings on this object marks the tutorial person, so the blood is
                // parented to the person itself.
                blood = Instantiate(FindObjectOfType<GameManager>().bloodImpact,
                                    Input.mousePosition,
                                    FindObjectOfType<GameManager>().bloodImpact.transform.rotation,
                                    this.transform);
            }
            else // Blood impact the real game
            {
                // Parenting to the parent makes the blood go away when the body object is
                // destroyed.
                blood = Instantiate(FindObjectOfType<GameManager>().bloodImpact,
                                    Input.mousePosition,
                                    FindObjectOfType<GameManager>().bloodImpact.transform.rotation,
                                    this.transform.parent);
            }
            
            // Integer Range gives a random whole angle from -90 to 89 degrees.
            blood.transform.Rotate(new Vector3(0, 0, Random.Range(-90, 90))); // Rotate to make it more realistic
        }
    }
}
}
