/*
 * Fills the end screen each frame from the shared Config counts: the count and points for each
 * treasure type, each player's total and the winner line. It loads the Credits scene after ten
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreCalculate : MonoBehaviour
{

    /// <summary>
    /// Every Text field must be assigned in the Inspector, because Update writes to each one on
    /// every frame.
    /// </summary>
    public Text Player1_SmallCounter;
    public Text Player1_MediumCounter;
    public Text Player1_BigCounter;

    public Text Player1_SmallScore;
    public Text Player1_MediumScore;
    public Text Player1_BigScore;

    public Text Player1_FinalScore;
    public Text Player2_SmallCounter;
    public Text Player2_MediumCounter;
    public Text Player2_BigCounter;

    public Text Player2_SmallScore;
    public Text Player2_MediumScore;
    public Text Player2_BigScore;

    public Text Player2_FinalScore;
    public Text FinalWinner;

    private int Player1Final;
    private int Player2Final;

    private float timer;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Player1_SmallCounter.text = "x " + Config.Player1_SmallTreasure;
        Player1_MediumCounter.text = "x " + Config.Player1_MediumTreasure;
        Player1_BigCounter.text = "x " + Config.Player1_BigTreasure;

        // Points for a type are the count times its value in Config, e.g. 3 small treasures at 50
        // show "= 150".
        Player1_SmallScore.text = "= " + Config.Player1_SmallTreasure * Config.SmallValue;
        Player1_MediumScore.text = "= " + Config.Player1_MediumTreasure * Config.MediumValue;
        Player1_BigScore.text = "= " + Config.Player1_BigTreasure * Config.BigValue;

        // The total is the sum of the three products; with 3 small, 1 medium, 2 big and the
        // default values it is 150 + 100 + 400 = 650.
        Player1Final = Config.Player1_SmallTreasure * Config.SmallValue + Config.Player1_MediumTreasure * Config.MediumValue + Config.Player1_BigTreasure * Config.BigValue;
        Player1_FinalScore.text = "Total = " + Player1Final;

        Player2_SmallCounter.text = "x " + Config.Player2_SmallTreasure;
        Player2_MediumCounter.text = "x " + Config.Player2_MediumTreasure;
        Player2_BigCounter.text = "x " + Config.Player2_BigTreasure;

        Player2_SmallScore.text = "= " + Config.Player2_SmallTreasure * Config.SmallValue;
        Player2_MediumScore.text = "= " + Config.Player2_MediumTreasure * Config.MediumValue;
        Player2_BigScore.text = "= " + Config.Player2_BigTreasure * Config.BigValue;

        Player2Final = Config.Player2_SmallTreasure * Config.SmallValue + Config.Player2_MediumTreasure * Config.MediumValue + Config.Player2_BigTreasure * Config.BigValue;
        Player2_FinalScore.text = "Total = " + Player2Final;

        // Equal totals, including both at zero, show the draw text.
        if (Player1Final > Player2Final)
        {
            FinalWinner.text = "Player 1 Victory!";
        }else if(Player2Final > Player1Final)
        {
            FinalWinner.text = "Player 2 Victory!";
        }else
        {
            FinalWinner.text = "Its a draw!";
        }

        // timer starts at 0 as a field default and adds real frame time, so the scene changes on
        // the first frame past 10 seconds.
        timer += Time.deltaTime;
        
        if(timer > 10)
        {
            SceneManager.LoadScene("Credits");
        }
    }
}
