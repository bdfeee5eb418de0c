using System.Collections.Generic;
using UnityEngine;

namespace Com.LudumDare.Sacrifice{
// Script attached to the names game object whiche contains all names lists (we don't use enum)
public class NameList : MonoBehaviour
{
    /// <summary>
    /// Each list needs at least one name, because BodySettings picks a random entry from it.
    /// </summary>
    public List<string> chickenNames;
    public List<string> goatNames;
    public List<string> manNames;
    public List<string> womanNames;
    public string tutorialName;
}
}
