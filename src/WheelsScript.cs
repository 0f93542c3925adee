/*
 * Keeps the score and displayed score as statics, which the tests reset before each run.
 */
using UnityEngine;

public class WheelsScript : MonoBehaviour
{
    public static int score;
    public static int displayscore;
}
