using UnityEngine;

namespace Com.LudumDare.Sacrifice{
// Script which manages to display story texts according to the current day
public class StoryPanelList : MonoBehaviour
{
    public GameObject[] storyTexts;
    public static GameObject lastText;

    // Start is called before the first frame update
    void Start()
    {
        lastText = GameObject.FindGameObjectWithTag("lastStoryText");
    }

    // Update is called once per frame
    void Update()
    {
        // If the day is in the list index
        if(GameManager.day <= storyTexts.Length)
        {
            // lastText was found by tag in Start, so it must be active when the scene starts or it
            // stays null.
            lastText.SetActive(false);
            for(int i = 0; i < storyTexts.Length; i++)
            {
                if(i == GameManager.day - 1)
                {
                storyTexts[i].SetActive(true);
                }
                else
                {
                    storyTexts[i].SetActive(false);
                }
            }
        }
        else // When day > storyTexts.Length
        {
            lastText.SetActive(true);
            foreach(GameObject go in storyTexts)
            {
                go.SetActive(false);
            }
        }
    }
}
}
