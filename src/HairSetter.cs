using System.Collections.Generic;
using UnityEngine;

namespace Com.LudumDare.Sacrifice{
// Script to setup random hair
public class HairSetter : MonoBehaviour
{
    public List<Sprite> hairList;

    // Start is called before the first frame update
    void Start()
    {
        // The list must not be empty; the upper bound of the int Range is excluded.
        GetComponent<UnityEngine.UI.Image>().sprite = hairList[Random.Range(0, hairList.Count)];
    }
}
}
