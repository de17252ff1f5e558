using UnityEngine;

public class CharacterAnimator : MonoBehaviour
{
    public CharacterLego player;

    public void Character_Carrot()
    {
        // Each pose starts from Revert_ModeBodyPart, so tools set by an earlier pose do not carry
        // over.
        player.model.Revert_ModeBodyPart();
        player.SetState(CharacterBase.State.Dance);
        player.Revert_State();
        player.Revert_ObjCharacter();
        player.Revert_Transform();
        player.Revert_Charactor();
        // The carrot minigame opens only after the character is fully reverted to its dance state.
        Singleton<Minigame>.Instance.Open_MinigameCarrot();
    }

    public void Character_Hammer_Run()
    {
        player.model.Revert_ModeBodyPart();
        player.model.Set_ModeHand(ModeHandColor.Tool_NonSet);
        player.model.Set_HoldObject(ModelAssets.Assets.HammerHoldObject, HandModelType.Right);
        player.model.SetModeHand(ModeHandVisible.Show);
        player.SetState(CharacterBase.State.Run);
        player.isEnd = true;
    }

    public void Character_Shoot()
    {
        player.model.Revert_ModeBodyPart();
        player.model.Set_ModeHand(ModeHandColor.Tool_NonSet);
        player.model.Set_ModeHand(ModeHandTool.Gun);
        player.model.SetModeHand(ModeHandVisible.Show);
        player.SetState(CharacterBase.State.Run);
        // Shooting runs at speed 3. Character_Shoot_End sets it back to 1, so the two calls are
        // meant to be paired.
        player.SetSpeed(3f);
        player.isEnd = true;
    }

    public void Character_Shoot_End()
    {
        player.model.Revert_ModeBodyPart();
        player.SetState(CharacterBase.State.Idle);
        player.SetSpeed(1f);
        player.isEnd = true;
    }
}
