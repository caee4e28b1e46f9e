/*
 * Tag strings compared with object tags; each must match a tag defined in the Unity project.
 */
using UnityEngine;

public static class Tags{
	public static string CRAB = "Player";
    public static string CAVES = "Caves";
	public static string WAVES = "Wave";
	public static string SMALLTREASURE = "SmallTreasure";
	public static string MEDIUMTREASURE = "MediumTreasure";
	public static string BIGTREASURE = "BigTreasure";

}
