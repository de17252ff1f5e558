/*
 * Hides the effect object each time this component is enabled; Event_Show turns it back on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChestAnim : MonoBehaviour
{
    [SerializeField] private GameObject objFx;

    public void Event_Show()
    {
        objFx.SetActive(true);
    }

    private void OnEnable()
    {
        objFx.SetActive(false);
    }
}
