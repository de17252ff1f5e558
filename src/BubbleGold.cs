using UnityEngine;

public class BubbleGold : MonoBehaviour
{
    [SerializeField] AnimalMove animalMove;
    public void Button_Claim()
    {
        SoundController.instance.Sound_GetGold2();
        VectorRush.instance.Add(Currency.gold_Game, transform.parent.parent);
        animalMove.Move();
        transform.parent.gameObject.SetActive(false);
    }
}
