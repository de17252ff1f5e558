/*
 * Holds one island slot with four parents, one per IslandType, and shows at most one of them.
 * Island_Build destroys the objects in the caller's list, instantiates the new prefab under the
 * parent for the type, records it in that list and calls Show. For animals, Show also spawns the
 * first animal prefab when that parent is empty and, unless the island is complete, starts the
 * AnimalMove walk if two saved flags allow it.
 */
using System.Collections.Generic;
using UnityEngine;

public class IslandItem : MonoBehaviour
{
    [SerializeField] Transform transHouse;
    [SerializeField] Transform transAnimal;
    [SerializeField] Transform transStatue;
    [SerializeField] Transform transFly;
    [SerializeField] AnimalMove animalMove;
    public void Island_Build( IslandType _type, GameObject _prefab, List<GameObject> _listPrefab, bool _isActive)
    {

        // The caller owns the list, which ends holding just the new object; Destroy takes effect
        // at the end of the frame, so the old objects linger until then.
        for (int i = 0; i < _listPrefab.Count; i++)
        {
            Destroy(_listPrefab[i]);
        }
        _listPrefab.Clear();
        // A type outside the four cases leaves father null, and Instantiate then places the object
        // at the scene root.
        Transform father = null;
        // The parent follows the type.
        switch (_type)
        {
            case IslandType.House:
                father = transHouse;
                break;
            case IslandType.Animal:
                father = transAnimal;
                break;
            case IslandType.Statue:
                father = transStatue;
                break;
            case IslandType.Fly:
                father = transFly;
                break;
        }
        _listPrefab.Add(Instantiate(_prefab, father));
        Show(_type, _isActive);
    }
    int _sum;
    public void Show(IslandType _type,bool _active, bool _complete = false)
    {
        // All four groups are hidden first, so at most one is active after the switch.
        transHouse.gameObject.SetActive(false);
        transAnimal.gameObject.SetActive(false );
        transStatue.gameObject.SetActive(false );
        transFly.gameObject.SetActive(false);
        switch (_type)
        {
            case IslandType.House:
                // A complete island shows the group even when _active is false.
                transHouse.gameObject.SetActive(_active || _complete);
                break;
            case IslandType.Animal:
                transAnimal.gameObject.SetActive(_active || _complete);

                if (_active || _complete)
                {
                    // Spawning only into an empty parent keeps repeated Show calls from stacking
                    // copies.
                    if (transAnimal.childCount == 0)
                    {
                        GameObject _obj = Instantiate(GameManager.Instance.animals[0].prefab, transAnimal);
                        _obj.active = true;
                        if (_complete)
                        {
                            // A complete island keeps its animal still.
                            animalMove.isMove = false;
                        }
                        else
                        {
                            // The walk starts only if check_on_start_tut is not 0, a missing key
                            // reading as -1, and check_mission_animal is 0 or missing.
                            if (PlayerPrefs.GetInt("check_on_start_tut", -1) != 0 &&
                            PlayerPrefs.GetInt("check_mission_animal", 0) == 0)
                            {
                                animalMove.Move();
                            }
                        }
                    }
                }
                break;

            case IslandType.Statue:
                transStatue.gameObject.SetActive(_active || _complete);
                break;
            case IslandType.Fly:
                transFly.gameObject.SetActive(_active || _complete);
                break;
        }
    }
}
