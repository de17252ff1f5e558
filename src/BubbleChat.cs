using UnityEngine;
using UnityEngine.UI;
public class BubbleChat : MonoBehaviour
{
    [SerializeField] Transform transTarget;


    [SerializeField] GameObject objBubble;

    public bool isDead;
    /// <summary>
    /// While the attack lasts and the catapult is not already shooting, the target is shot: it is
    /// down, and one TNT is spent on it.
    /// </summary>
    public void Button_Shot()
    {
        if (GameManager.Instance.GameState != GameState.Boom || GameManager.Instance.catapult.isShoot)
        {
            return;
        }
        isDead = true;
        Hide();
        UI_Build.Instance.Button_Shoot(transTarget);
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
