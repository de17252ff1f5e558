using System.Collections; // Provides interfaces for non-generic collections and enumeration
using UnityEngine; // Unity Engine core functionalities for scripting and game objects

public class TrapDoorDemo : MonoBehaviour
{
    /// <summary>
    /// Animator component controlling the trap door animations.
    /// </summary>
    public Animator TrapDoorAnim;
    
    /// <summary>
    /// Called when the script instance is being loaded.
    /// </summary>
    private void Awake()
    {
    }
    
    /// <summary>
    /// Coroutine that handles the trap door opening and closing animations.
    /// </summary>
    /// <returns>IEnumerator used with StartCoroutine.</returns>
    private IEnumerator OpenCloseTrap()
    {
        // Ends at once without waiting, so the coroutine finishes in the frame it starts and sends
        // nothing to TrapDoorAnim.
        yield break;
    }
}
