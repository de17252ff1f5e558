/*
 * Enumerates how a game ends: win, lose or exit.
 */
using UnityEngine;

public enum GameResult
{
    win, lose, exit
}
