using UnityEngine;
using UnityEngine.UI;

namespace Com.LudumDare.Sacrifice{
// Script attached to start button
public class NextTutorialDisabler : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // We enable the button only if the tutorial is done
        if(GameManager.tutorialPassed || !GameManager.tutorialPassed && GameManager.actions.Contains(true))
        {
            GetComponent<Button>().interactable = true;
        }
        else
        {
            GetComponent<Button>().interactable = false;
        }
    }
}
}
