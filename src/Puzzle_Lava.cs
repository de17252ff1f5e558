/*
 * Component whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Puzzle_Lava : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
