/*
 * Holds public static string fields, each set to text equal to its own field name. The fields are
 * neither const nor readonly, so any code may reassign one at runtime and every later reader gets
 * the new text.
 */
using UnityEngine;

public static class Tag
{
    public static string Stickman_Idle = "Stickman_Idle";
    public static string Puzzle = "Puzzle";
    public static string Puzzle_Cube = "Puzzle_Cube";
    public static string Puzzle_Jump = "Puzzle_Jump";
    public static string Puzzle_Swim = "Puzzle_Swim";
    public static string Puzzle_Fly = "Puzzle_Fly";
    public static string Puzzle_Complete = "Puzzle_Complete";
    public static string Puzzle_Spin = "Puzzle_Spin";
    public static string Puzzle_House = "Puzzle_House";
    public static string Puzzle_Chest = "Puzzle_Chest";
    public static string Stickman_Fight = "Stickman_Fight";
    public static string Puzzle_Lava = "Puzzle_Lava";
    public static string Puzzle_Key = "Puzzle_Key";
    public static string Enemy = "Enemy";
    public static string Booster_Speed = "Booster_Speed";
    public static string Animal_Run = "Animal_Run";
    public static string WeaponChange = "WeaponChange";
    /// <summary>
    /// Trap_CollumRandom compares against the literal "Player" rather than this field, so the two
    /// must be changed together.
    /// </summary>
    public static string Player = "Player";

    public static string Lego = "Lego";
    public static string Lego_Portal = "Lego_Portal";
    public static string Lego_Carrot = "Lego_Carrot";
    public static string Lego_CanGat = "Lego_CanGat";
}
