using System.Collections.Generic; // Provides collection classes including List<T>
using UnityEngine; // Unity Engine core functionalities for scripting and game objects

public class PrefabRegister : MonoBehaviour
{
    /// <summary>
    /// Singleton instance of the PrefabRegister class.
    /// </summary>
    public static PrefabRegister Ins;

    private string link;

    /// <summary>
    /// List of prefabs registered with their ID and GameObject mapping.
    /// </summary>
    public List<ElementInfo> prefabs;

    /// <summary>
    /// Called when the script instance is being loaded.
    /// </summary>
    private void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// Retrieves a prefab GameObject by its ID.
    /// </summary>
    /// <param name="id">The unique identifier of the prefab.</param>
    /// <returns>A GameObject associated with the provided ID.</returns>
    public GameObject GetPrefab(string id)
    {
        // Null when no prefab is registered under this id.
        return prefabs.Find(x => x.id == id)?.prefab;
    }
}
