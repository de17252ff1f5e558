/*
 * Claiming the gold plays a coin sound, adds the amount, restarts the animal's walk and hides the
 * bubble's parent.
 */
using UnityEngine;

public class BubbleGold : MonoBehaviour
{
    [SerializeField] AnimalMove animalMove;
    public int gold = 10;
    public void Button_Claim()
    {
        SoundController.PlaySoundEffect(SoundController.Instance.Hit_Coin);
        UIControl.Instance.Update_Gold(gold);
        animalMove.Move();
        transform.parent.gameObject.SetActive(false);
    }
}
