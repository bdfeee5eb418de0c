/*
 * Fills in the on-screen name and dialog for a ritual person when it starts. FindName and
 * FindDialog each switch on this person's configured kind, fetch the scene's NameList or
 * DialogList, and pick a random entry from the matching list. The Steve and Tutorial kinds use a
 * single fixed string instead. Start writes both results into the Text components tagged
 * "nameText" and "dialogText", so those objects and both list holders must exist in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Com.LudumDare.Sacrifice{
// Script attached to each ritual person which setup dialog and name
public class BodySettings : MonoBehaviour
{
    /// <summary>
    /// GameManager compares this with the number of recorded actions; any mismatch counts as a
    /// wrong judgement even if every action was correct.
    /// </summary>
    public int actionNeeded;
    /// <summary>
    /// When set, GameManager skips the money and joker penalty for this person and only advances
    /// once an action has been recorded as true.
    /// </summary>
    public bool tutorialMan;

    /// <summary>
    /// Chosen independently of the dialog type, so a Man name can pair with Thief dialog.
    /// </summary>
    public NameType myNameType;
    public enum NameType {Chicken, Goat, Man, Woman, Steve, Tutorial}

    public DialogType myDialogType;
    public enum DialogType {Chicken, Goat, Virgin, Thief, Murder, Stevist, Steve, Tutorial}

    // Start is called before the first frame update
    public void Start()
    {
        // The tags find shared UI texts, so each newly spawned person overwrites the previous
        // person's name and dialog.
        GameObject.FindGameObjectWithTag("nameText").GetComponent<Text>().text = FindName();
        GameObject.FindGameObjectWithTag("dialogText").GetComponent<Text>().text = FindDialog();
    }

    // Choose person's name
    public string FindName()
    {
        // Stays empty if the enum holds a value no case handles.
        string name = string.Empty;
        switch (myNameType)
        {
            case NameType.Chicken:
                List<string> chickenNames = FindObjectOfType<NameList>().chickenNames;
                // The integer overload excludes the max, so a list of 4 names gives an index from
                // 0 to 3; an empty list gives 0 and the indexing throws.
                int chickId = Random.Range(0, chickenNames.Count);
                name = chickenNames[chickId];
            break;

            case NameType.Goat:
                List<string> goatNames = FindObjectOfType<NameList>().goatNames;
                int goatId = Random.Range(0, goatNames.Count);
                name = goatNames[goatId];
            break;

            case NameType.Man:
                List<string> manNames = FindObjectOfType<NameList>().manNames;
                int manId = Random.Range(0, manNames.Count);
                name = manNames[manId];
            break;

            case NameType.Woman:
                List<string> womanNames = FindObjectOfType<NameList>().womanNames;
                int womanId = Random.Range(0, womanNames.Count);
                name = womanNames[womanId];
            break;

            case NameType.Steve:
                // Fixed literal with no NameList lookup.
                name = "Steve";
                break;
            
            case NameType.Tutorial:
                name = FindObjectOfType<NameList>().tutorialName;
                break;
            }

        return name;
    }

    // Choose person's dialog
    public string FindDialog()
    {
        string dialog = string.Empty;
        switch (myDialogType)
        {
            case DialogType.Chicken:
                List<string> chickenDialogs = FindObjectOfType<DialogList>().chickenDialogs;
                int chickId = Random.Range(0, chickenDialogs.Count);
                dialog = chickenDialogs[chickId];
            break;

            case DialogType.Goat:
                List<string> goatDialogs = FindObjectOfType<DialogList>().goatDialogs;
                int goatId = Random.Range(0, goatDialogs.Count);
                dialog = goatDialogs[goatId];
            break;

            case DialogType.Virgin:
                List<string> virginDialogs = FindObjectOfType<DialogList>().virginDialogs;
                int virginId = Random.Range(0, virginDialogs.Count);
                dialog = virginDialogs[virginId];
            break;

            case DialogType.Thief:
                List<string> thiefDialogs = FindObjectOfType<DialogList>().thiefDialogs;
                int thiefId = Random.Range(0, thiefDialogs.Count);
                dialog = thiefDialogs[thiefId];
            break;

            case DialogType.Murder:
                List<string> murderDialogs = FindObjectOfType<DialogList>().murderDialogs;
                int murderId = Random.Range(0, murderDialogs.Count);
                dialog = murderDialogs[murderId];
            break;

            case DialogType.Stevist:
                List<string> stevistDialogs = FindObjectOfType<DialogList>().stevistDialogs;
                int stevistId = Random.Range(0, stevistDialogs.Count);
                dialog = stevistDialogs[stevistId];
            break;
            
            case DialogType.Steve:
                // A single string, so every Steve says the same line.
                dialog = FindObjectOfType<DialogList>().steveDialog;
                break;
            
            case DialogType.Tutorial:
                dialog = FindObjectOfType<DialogList>().tutorialDialog;
                break;
            }

        return dialog;
    }
}
}
