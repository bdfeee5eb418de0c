using UnityEngine;

namespace Com.LudumDare.Sacrifice{
// Script attached to the joker prefab (differt from jokerParent)
public class JokerSetter : MonoBehaviour
{
    public int jokerID;
    public bool isJokerParent;

    // Update is called once per frame
    void Update()
    {
        // We are the parent not the prefab
        if(isJokerParent)
        {
            // Display the total allowed jokers
            if(FindObjectOfType<GameManager>().initialJoker < jokerID)
            {
                // Hides the slots numbered above the starting joker count.
                this.gameObject.SetActive(false);
            }

            // Enable active jokers
            if(5 - GameManager.dailyJoker > jokerID)
            {
                print("YES");
                this.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }
}
}
