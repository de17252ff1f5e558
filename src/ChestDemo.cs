using System.Collections; // Provides interfaces for non-generic collections and enumeration
using UnityEngine; // Unity Engine core functionalities for scripting and game objects

public class ChestDemo : MonoBehaviour
{
    /// <summary>
    /// Animator component managing chest opening and closing animations.
    /// </summary>
    public Animator chestAnim;
    
    /// <summary>
    /// Called when the script instance is being loaded.
    /// </summary>
    private void Awake()
    {
    }
    
    /// <summary>
    /// Coroutine that handles opening and closing the chest.
    /// </summary>
    /// <returns>IEnumerator used with StartCoroutine.</returns>
    private IEnumerator OpenCloseChest()
    {
        // Ends at once without waiting, so the coroutine finishes in the frame it starts and sends
        // nothing to chestAnim.
        yield break;
    }
}
