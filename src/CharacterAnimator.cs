/*
 * Passes each of its four public calls to the same-named method on the assigned player. player
 * must be set before any call.
 */
using UnityEngine;

public class CharacterAnimator : MonoBehaviour
{
    public CharacterLego player;

    public void Character_Carrot()
    {
        player.Character_Carrot();
    }

    public void Character_Hammer_Run()
    {
        player.Character_Hammer_Run();
    }

    public void Character_Shoot()
    {
        player.Character_Shoot();
    }

    public void Character_Shoot_End()
    {
        player.Character_Shoot_End();
    }
}
