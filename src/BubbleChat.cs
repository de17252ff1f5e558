using UnityEngine;
using UnityEngine.UI;
public class BubbleChat : MonoBehaviour
{
    [SerializeField] Transform transTarget;


    [SerializeField] GameObject objBubble;

    public bool isDead;
    public void Button_Shot()
    {
        GameManager.Instance.catapult.Attack(transTarget);
        GameManager.Instance.catapult.isShoot = true;
    }
    public void Show()
    {
        objBubble.SetActive(true);
    }
    public void Hide()
    {
        objBubble.SetActive(false);
    }
    public void Show_Building()
    {
        PlayerPrefs.SetInt("check_Mission_Attack_Something", 1);
        if (PlayerPrefs.GetInt("check_goi_y_attack_something", 0) == 0)
        {
            PlayerPrefs.SetInt("check_goi_y_attack_something", 1);
            UIManager.Ins.info.gameObject.SetActive(true);
        }
    }
    private void OnMouseDown()
    {
         
        if (isDead)
        {
            return;
        }
        PlayerPrefs.SetInt("check_goi_y_attack_something",1);
        Button_Shot();
    }
}
