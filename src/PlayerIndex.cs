/*
 * Stores a crab's player number; Cave uses 0 to mean free, so the index must be nonzero.
 */
using UnityEngine;

public class PlayerIndex : MonoBehaviour {

    public int playerIndex;
}
