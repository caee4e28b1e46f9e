/*
 * Static state shared across scenes: each player's treasure counts and hidden flag, the countdown
 * that Timer decreases, the wave period, and the point values ScoreCalculate uses.
 */
using UnityEngine;

public static class Config{
    public static int Player1_SmallTreasure;
    public static int Player1_MediumTreasure;
    public static int Player1_BigTreasure;

    public static int Player2_SmallTreasure;
    public static int Player2_MediumTreasure;
    public static int Player2_BigTreasure;
    
    public static bool Player1_Hidden;
    public static bool Player2_Hidden;
    
    public static float TimeBetweenWaves = 15.0f;
    public static float Timer = 120.0f;

    public static int SmallValue = 50;
    public static int MediumValue = 100;
    public static int BigValue = 200;
}
