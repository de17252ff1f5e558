/*
 * Keeps pools of scene objects grouped by EnumPrefab kind, reusing an inactive pooled object
 * before creating a new copy, and hides or destroys objects when they are removed. Awake sets the
 * static instance, numbers each Prefabs entry, makes one holder object per kind under this
 * transform, and builds dicPrefab from DataManager's catalog, so callers depend on Awake having
 * run. The spawn methods search the lstPool lists for an inactive object and activate it.
 * Otherwise they instantiate from a prefab or a Resources path and add the copy to the matching
 * entry. A delayed removal runs as a coroutine whose handle is kept per object in _dicRemove, so
 * StopRemove can cancel it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;








[System.Serializable]
public class ObjPrefab
{
    /// <summary>
    /// Overwritten in Awake with this entry's index in Prefabs.
    /// </summary>
    public int myId;
    public EnumPrefab prefab = EnumPrefab.Etc;
    public GameObject originalPrfab;
    /// <summary>
    /// Copies handed out by the spawn methods; an inactive one counts as free to reuse.
    /// </summary>
    public List<GameObject> lstPool = new List<GameObject>();
}

public class PoolingSystem : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is null until then; spawn methods use it to reach pools.
    /// </summary>
    public static PoolingSystem instance;

    //For else
    public Transform pools;
    /// <summary>
    /// Maps an EnumPrefab kind to the Transform of the holder made for it in Awake;
    /// SpawnOnNewPooling parents new copies there.
    /// </summary>
    public Hashtable hashTableObjects = new Hashtable();

    //For Object Menu
    public List<ObjPrefab> Prefabs;

    public Dictionary<ID, Prefab> dicPrefab;
    public GameObject fx_GoldEarn;



    // The running delayed removal of each object, so StopRemove can stop it.
    Dictionary<GameObject, Coroutine> _dicRemove = new Dictionary<GameObject, Coroutine>();


    void Awake()
    {
        instance = this;

        for (int n = 0; n < Prefabs.Count; n++)
        {
            Prefabs[n].myId = n;
            if (Prefabs[n].originalPrfab != null)
            {
                string holderName = Prefabs[n].prefab.ToString();
                // GameObject.Find sees the holder made for an earlier entry, so entries of one
                // kind share one holder and the Hashtable gets one key per kind; if the scene
                // already has an object of that name, no key is added and SpawnOnNewPooling later
                // parents to null.
                if (GameObject.Find(holderName) == null)
                {
                    GameObject g = new GameObject(holderName);

                    g.transform.parent = transform;
                    hashTableObjects.Add(Prefabs[n].prefab, g.transform);
                    g.transform.localScale = new Vector3(1, 1, 1);
                }
            }
        }

        // The registered prefabs by ID come from the catalog DataManager holds.
        dicPrefab = new Dictionary<ID, Prefab>();
        // The indexer is used, so a later catalog item with an ID already seen replaces the
        // earlier one.
        DataManager.Instance.prefabsBuild.prefabs.ForEach(x => dicPrefab[x.id] = x);
    }

    public GameObject Instantiate(ID _id, Vector3 _pos)
    {
        // Throws KeyNotFoundException when the ID is not in the catalog; the copy is not added to
        // any pool.
        return Instantiate(dicPrefab[_id].prefab, _pos, Quaternion.identity);
    }

    public void Spawn_FX_GoldEarn(bool _b)
    {
        fx_GoldEarn.SetActive(_b);
    }
    IEnumerator Turnoff_gold()
    {
        yield return new WaitForSeconds(2.0f);
        fx_GoldEarn.SetActive(false);
        yield return new WaitForSeconds(1.0f);
        fx_GoldEarn.SetActive(true);
        yield break;
    }

    public void SpawnAwake(EnumPrefab _id)
    {
        // _count starts at the number of entries of the kind and drops by one per entry, so with
        // three entries the originalPrfab objects themselves go to (300,400), (200,300) and
        // (100,200) and are deactivated.
        int _count = Prefabs.FindAll(x => x.prefab == _id).Count;
        foreach (var data in Prefabs.FindAll(x => x.prefab == _id))
        {
            data.originalPrfab.transform.localPosition = new Vector3(_count * 100, (_count + 1) * 100, 0);
            data.originalPrfab.SetActive(false);
            _count--;
        }
    }

    public GameObject SpawnOnNewPooling(EnumPrefab _id, Vector3 _pos)
    {
        Transform point = (Transform)hashTableObjects[_id];
        GameObject g = null;
        // Every entry of the kind is searched, but g keeps the first inactive object found and
        // later matches are left untouched.
        Prefabs.FindAll(x => (x.prefab == _id)).ForEach(x =>
            {
                foreach (var data in x.lstPool)
                {
                    if (g == null && data.activeInHierarchy == false)
                    {
                        g = data;
                        data.transform.position = _pos;
                        data.transform.rotation = Quaternion.identity;
                        data.SetActive(true);
                    }
                }
            });
        if (g == null)
        {
            // With no free object, the copy comes from the first entry of the kind and joins that
            // entry's pool, so the kind must have an entry in Prefabs.
            g = Instantiate<GameObject>(Prefabs.Find(x => x.prefab == _id).originalPrfab, _pos, Quaternion.identity);
            g.transform.parent = point;
            Prefabs.Find(x => x.prefab == _id).lstPool.Add(g);

        }

        return g;
    }

    public GameObject Spawn_Object(GameObject _obj)
    {
        // The source object's own rotation is reset before it is copied at this system's position
        // and rotation; the copy is not pooled.
        _obj.transform.rotation = Quaternion.identity;
        return Instantiate(_obj, transform.position, transform.rotation);
    }
    public void SpawnOnNewPoolingAtSystem(string _objectName, string _path, int _maxValue)
    {
        int _number = 0;
        for (int i = 0; i < Prefabs.Count; i++)
        {
            // The name must match an EnumPrefab member exactly, or Enum.Parse throws.
            if (Prefabs[i].prefab == (EnumPrefab)System.Enum.Parse(typeof(EnumPrefab), _objectName))
            {
                // _number counts entries of the kind, not pooled objects, and is compared with
                // _maxValue below.
                ++_number;
                for (int j = 0; j < Prefabs[i].lstPool.Count; j++)
                {
                    if (Prefabs[i].lstPool[j].activeInHierarchy == false)
                    {
                        Prefabs[i].lstPool[j].SetActive(true);
                        // Returning here skips the cap check and the load; the reused object keeps
                        // its last position.
                        return;
                    }
                }
            }
        }
        // Example: with one entry of the kind, none of its objects free, and _maxValue 1, nothing
        // is made.
        if (_number >= _maxValue) return;

        GameObject _g = Resources.Load<GameObject>(_path);

        _g = Instantiate<GameObject>(_g, new Vector3(0, -10000, 0), transform.rotation);
        _g.transform.SetParent(PoolingSystem.instance.pools);

        // A kind with no entry gets a new one with no originalPrfab, myId 0 and no holder in
        // hashTableObjects.
        if (Prefabs.Find(x => x.prefab == (EnumPrefab)System.Enum.Parse(typeof(EnumPrefab), _objectName)) == null)
        {
            ObjPrefab _objPrefab = new ObjPrefab { prefab = (EnumPrefab)System.Enum.Parse(typeof(EnumPrefab), _objectName) };
            _objPrefab?.lstPool.Add(_g);
            Prefabs.Add(_objPrefab);
        }
        else
        {
            Prefabs.Find(x => x.prefab == (EnumPrefab)System.Enum.Parse(typeof(EnumPrefab), _objectName))?.lstPool.Add(_g);
        }
    }

    /// <summary>
    /// A free Man object is reused only when it was made from the prefab of that name.
    /// </summary>
    public void SpawnEnemyOnPoolingSystem(string _objectName)
    {
        for (int i = 0; i < Prefabs.Count; i++)
        {
            if (Prefabs[i].prefab == EnumPrefab.Man)
            {
                for (int j = 0; j < Prefabs[i].lstPool.Count; j++)
                {
                    // Unity names an instance of resource PoolingX as PoolingX(Clone), so only
                    // copies made below from the same resource are reused.
                    if (Prefabs[i].lstPool[j].activeInHierarchy == false && Prefabs[i].lstPool[j].name == "Pooling" + _objectName + "(Clone)")
                    {
                        Prefabs[i].lstPool[j].SetActive(true);
                        return;
                    }
                }
            }
        }
        GameObject _g = Resources.Load<GameObject>("Pooling" + _objectName);

        _g = Instantiate<GameObject>(_g, new Vector3(0, 10000, 0), transform.rotation);
        _g.transform.SetParent(PoolingSystem.instance.pools);


        if (Prefabs.Find(x => x.prefab == EnumPrefab.Man) == null)
        {
            ObjPrefab _objPrefab = new ObjPrefab { prefab = EnumPrefab.Man };
            _objPrefab?.lstPool.Add(_g);
            Prefabs.Add(_objPrefab);
        }
        else
        {
            Prefabs.Find(x => x.prefab == EnumPrefab.Man)?.lstPool.Add(_g);
        }
    }
    public void SpawnEffectOnPoolingSystem(string _objectName, int _value)
    {
        GameObject _g = Resources.Load<GameObject>(_objectName);

        // Each call makes a fresh copy at the resource's own position, keeping its x and y angles
        // and using _value as the z angle in degrees; the copy goes under pools but into no pool
        // list.
        _g = Instantiate<GameObject>(_g, new Vector3(_g.transform.position.x, _g.transform.position.y, _g.transform.position.z
                ), Quaternion.Euler(_g.transform.eulerAngles.x, _g.transform.eulerAngles.y, _value));
        _g.transform.SetParent(PoolingSystem.instance.pools);
    }
    public void SpawnBulletOnPoolingSystemPlayer(string _objectName, int _value)
    {
        // Player bullets load from Prefabs/Bullet/, enemy bullets from Bullet/.
        SpawnEffectOnPoolingSystem("Prefabs/Bullet/" + _objectName, _value);
    }
    public void SpawnBulletOnPoolingSystemEnemy(string _objectName, int _value)
    {
        SpawnEffectOnPoolingSystem("Bullet/" + _objectName, _value);
    }

    public void RemoveObject(GameObject _object)
    {
        // Only the first pool holding the object loses it; an object in no pool is still
        // destroyed.
        foreach (var data in Prefabs)
        {
            if (data.lstPool.Contains(_object))
            {
                data.lstPool.Remove(_object);
                break;
            }
        }
        Destroy(_object);
    }

    public void RemoveObjectClone(GameObject _object)
    {
        // Hiding leaves the object in its pool, where spawn methods can reuse it.
        _object.SetActive(false);
    }

    /// <summary>
    /// Stops the pending delayed removal of the object, so it stays active.
    /// </summary>
    public void StopRemove(GameObject ga, float waitTime, int childCount = 0)
    {
        if (_dicRemove.TryGetValue(ga, out Coroutine co))
        {
            StopCoroutine(co);
        }
    }




    public void RemoveObject(GameObject _object, float waitTime, int childCount = 0)
    {
        // A second call for the same object replaces the stored handle without stopping the
        // earlier coroutine, so StopRemove can stop only the latest one.
        _dicRemove[_object] = StartCoroutine(CouRemoveObject(_object, waitTime, childCount));
    }


    IEnumerator CouRemoveArrow(GameObject _object, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // Needs an Etc entry in Prefabs; the object is destroyed rather than hidden, unlike in
        // CouRemoveObject.
        Prefabs.Find(x => (x.prefab == EnumPrefab.Etc)).lstPool.Remove(_object);
        Destroy(_object.gameObject);
    }




    /// <summary>
    /// After the delay, unless StopRemove stopped it, the object is hidden, not destroyed.
    /// </summary>
    IEnumerator CouRemoveObject(GameObject _object, float waitTime, int childCount)
    {
        yield return new WaitForSeconds(waitTime);


        // The object stays in its pool and in _dicRemove, so it can be spawned again.
        _object.SetActive(false);
    }
}
