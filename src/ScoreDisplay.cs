/*
 * Shows one treasure count as "x N" on this object's Text. The count is chosen by the serialized
 * TreasureType (1 small, 2 medium, 3 big) and PlayerNumber (1 or 2); any other combination leaves
 * the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreDisplay : MonoBehaviour {

	Text ScoreText;
    [SerializeField]
    private int TreasureType;
    [SerializeField]
    private int PlayerNumber;
    void Start () {
        // Needs a Text component on the same object; it is fetched once here and rewritten every
        // frame.
        ScoreText = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
        if(TreasureType == 1 && PlayerNumber == 1)
        {
            ScoreText.text = "x " + Config.Player1_SmallTreasure;
        }
        if (TreasureType == 2 && PlayerNumber == 1)
        {
            ScoreText.text = "x " + Config.Player1_MediumTreasure;
        }
        if (TreasureType == 3 && PlayerNumber == 1)
        {
            ScoreText.text = "x " + Config.Player1_BigTreasure;
        }
        if (TreasureType == 1 && PlayerNumber == 2)
        {
            ScoreText.text = "x " + Config.Player2_SmallTreasure;
        }
        if (TreasureType == 2 && PlayerNumber == 2)
        {
            ScoreText.text = "x " + Config.Player2_MediumTreasure;
        }
        if (TreasureType == 3 && PlayerNumber == 2)
        {
            ScoreText.text = "x " + Config.Player2_BigTreasure;
        }
        
	}
}
