using System.Collections; // Provides interfaces for non-generic collections and enumeration
using UnityEngine; // Unity Engine core functionalities for scripting and game objects

public class SpikeTrapDemo : MonoBehaviour
{
    /// <summary>
    /// Animator component controlling the spike trap animations.
    /// </summary>
    public Animator spikeTrapAnim;
    
    /// <summary>
    /// Called when the script instance is being loaded.
    /// </summary>
    private void Awake()
    {
    }
    
    /// <summary>
    /// Coroutine that handles the spike trap opening and closing animations.
    /// </summary>
    /// <returns>IEnumerator used with StartCoroutine.</returns>
    private IEnumerator OpenCloseTrap()
    {
        // Ends at once without waiting, so the coroutine finishes in the frame it starts and sends
        // nothing to spikeTrapAnim.
        yield break;
    }
}
