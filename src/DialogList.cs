using System.Collections.Generic;
using UnityEngine;

namespace Com.LudumDare.Sacrifice{
// Script attached to Dialogs gameobject to gather all dialog lists
public class DialogList : MonoBehaviour
{
    /// <summary>
    /// Each list is read by BodySettings with a random index, so none may be left empty in the
    /// inspector.
    /// </summary>
    public List<string> chickenDialogs;
    public List<string> goatDialogs;
    public List<string> virginDialogs;
    public List<string> thiefDialogs;
    public List<string> murderDialogs;
    public List<string> stevistDialogs;
    public string steveDialog;
    public string tutorialDialog;
}

}
