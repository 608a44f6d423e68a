using UnityEngine;
using UnityEngine.UI;
public class CashUpdate : MonoBehaviour
{
    Text txt;
    // Start is called before the first frame update
    void Start()
    {
        txt = GetComponent<Text>();


    }

    // Update is called once per frame
    void Update()
    {
        
        // Reads the Cash key every frame, so any SetIntegerGameKeyValue on that key shows on the
        // next frame.
        txt.text = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameCashKey).ToString();


    }
}
