/*
 * Keeps the chosen car number in a static that the example and tests set.
 */
using UnityEngine;

public class CarSelecter : MonoBehaviour
{
    public static int carSelected;
}
