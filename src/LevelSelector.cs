/*
 * Keeps the chosen level number in a static that the example and tests set.
 */
using UnityEngine;

public class LevelSelector : MonoBehaviour
{
    public static int levelSelected;
}
