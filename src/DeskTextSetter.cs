using UnityEngine;
using UnityEngine.UI;

namespace Com.LudumDare.Sacrifice{
// Script attached to the texts which displays game time, money and day
public class DeskTextSetter : MonoBehaviour
{
    public WhichText value;
    public enum WhichText {Time, Money, Day}

    // Update is called once per frame
    void Update()
    {
        switch(value)
        {
            case WhichText.Day:
                GetComponent<Text>().text = GameManager.day.ToString();
            break;

            case WhichText.Money:
                GetComponent<Text>().text = GameManager.currentMoney + "$";
            break;

            case WhichText.Time:
                // The cast to int truncates before dividing, so 125.7 seconds shows minutes "02".
                string timerValueM = Mathf.Floor((int) GameManager.generalTimer / 60).ToString("00");
                // Gives the seconds left over, so 125.7 shows "05", and the whole text reads
                // "02:05".
                string timerValueS = ((int) GameManager.generalTimer % 60).ToString("00");
                GetComponent<Text>().text = string.Format("{0}:{1}", timerValueM, timerValueS);
            break;
        }
    }
}
}
