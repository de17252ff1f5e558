/*
 * Builds the enemy island for an attack and tracks its targets and TNT. Show picks the enemy
 * country, instantiates its houses plus the shared animal and statue prefabs under three parents,
 * reveals the first child of each through Random_Build, and fills in the country's icon and first
 * name. During the attack the BubbleChat targets in bubbleAtk carry the state: Rocket_Use spends
 * TNT and either ends the attack or reshows live targets, Reward pays by the share of targets
 * down, and Show_Continue decides whether the end and continue buttons appear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class EnemyIsland : MonoBehaviour
{
    [SerializeField] Transform transIsland;
    public List<Country> countrys;
    [SerializeField] RawImage imgCountry;
    [SerializeField] Text txtCountry;

    [SerializeField] List<BubbleChat> bubbleAtk;
    [SerializeField] GameObject AttackEnd;
    [SerializeField] GameObject AttackContinue;

    [SerializeField] Transform transHouse;
    [SerializeField] Transform transAnimal;
    [SerializeField] Transform transStatue;

    /// <summary>
    /// Every object Show instantiated, so the next Show can remove them.
    /// </summary>
    List<GameObject> buildObj = new List<GameObject>();
    IEnumerator IE_SHowEnemy()
    {
        // Show runs again and repeats the check, so the wait recurs every two seconds until the
        // level is set.
        yield return new WaitForSeconds(2);
        Show(true);
    }
    public void Show(bool _active)
    {
        gameObject.SetActive(_active);
        if (!_active)
        {
            return;
        }
        // The level shown is 0 only before the save is read: the island waits for it.
        if (GameManager.Instance.level + 1 == 0)
        {
            Debug.LogError(">>>>>>>>>>>>>>");
            StartCoroutine(IE_SHowEnemy());
            return;
        }
        imgCountry.gameObject.SetActive(false);
        txtCountry.gameObject.SetActive(false);
        transIsland.localScale = Vector3.one * 0.7f;
        // The last attack's buildings go at once, so Random_Build finds this country's first.
        buildObj.ForEach(x => DestroyImmediate(x));
        buildObj.Clear();

        // An index of -1 means a random country. Any other value picks that entry from the
        // island's country list.
        if (GameManager.Instance.indexEnemy == -1)
        {
            // The integer overload excludes its upper bound, so every index from 0 to Count - 1
            // can be chosen.
            GameManager.Instance.currentEnemyCountry = countrys[Random.RandomRange(0, countrys.Count)];
        }
        else
        {
            GameManager.Instance.currentEnemyCountry = countrys[GameManager.Instance.indexEnemy];
        }
        for (int i = 0; i < GameManager.Instance.currentEnemyCountry.House.Count; i++)
        {
            buildObj.Add(Instantiate(GameManager.Instance.currentEnemyCountry.House[i].prefab, transHouse));
        }
        // Walking backward lets RemoveAt drop entries without skipping the one after.
        for (var i = buildObj.Count - 1; i > -1; i--)
        {
            if (buildObj[i] == null)
                buildObj.RemoveAt(i);
        }
        for (int i = 0; i < GameManager.Instance.animals.Count; i++)
        {
            buildObj.Add(Instantiate(GameManager.Instance.animals[i].prefab, transAnimal));
        }
        for (int i = 0; i < GameManager.Instance.statues.Count; i++)
        {
            Debug.LogError("GameManager.Instance.statues[i].prefab" + GameManager.Instance.statues[i].prefab.name);
            buildObj.Add(Instantiate(GameManager.Instance.statues[i].prefab, transStatue));
        }
        Random_Build(transHouse, IslandType.House);
        Random_Build(transAnimal, IslandType.Animal);
        Random_Build(transStatue, IslandType.Statue);
        Debug.LogError("GameManager.Instance." + GameManager.Instance.currentEnemyCountry);
        imgCountry.gameObject.SetActive(true);
        txtCountry.gameObject.SetActive(true);
        imgCountry.texture = GameManager.Instance.currentEnemyCountry.icon;
        txtCountry.text = GameManager.Instance.currentEnemyCountry.names[0];
        transIsland.localScale = Vector3.one * 0.7f;

    }
    void Random_Build(Transform _transBuild, IslandType _type)
    {
        // With no children nothing is shown for that type.
        if (_transBuild.childCount <= 0)
        {
            return;
        }
        // Only the first child is shown; any others keep their state.
        var house = _transBuild.GetChild(0);
        var itemHouse = house.GetComponent<IslandItem>();
        if (_type == IslandType.House)
        {
            // The roll runs 0 to 99, so 71 to 99 show the house, about 29 times in 100.
            var roll = Random.RandomRange(0, 100);
            itemHouse.Show(_type, roll > 70);
        }
        else
        {
            itemHouse.Show(_type, true);
        }
    }
    public void Bubble_Show_Island()
    {
        int sum = 0;
        for (int i = 0; i < bubbleAtk.Count; i++)
        {
            if (bubbleAtk[i].isDead)
            {
                sum += 1;
            }
            else
            {
                bubbleAtk[i].Show();
            }
        }
        // The second pass returns at the first live target, so the attack ends only when every
        // target is down.
        for (int i = 0; i < bubbleAtk.Count; i++)
        {
            if (bubbleAtk[i].isDead)
            {
                sum += 1;
            }
            else
            {
                return;
            }
        }

        UI_Build.Instance.Attack_End();
    }
    public void Bubble_Show()
    {
        // Only the first live target is shown, so targets appear one at a time.
        for (int i = 0; i < bubbleAtk.Count; i++)
        {
            if (bubbleAtk[i].isDead)
            {
                continue;
            }
            bubbleAtk[i].Show();
            break;
        }
    }
    public void Bubble_Hide()
    {
        for (int i = 0; i < bubbleAtk.Count; i++)
        {
            bubbleAtk[i].Hide();
        }
    }
    public void isShow()
    {
        // Shooting is allowed only while this island is active in the hierarchy.
        GameManager.Instance.isCanShoot = gameObject.activeInHierarchy;
    }
    public void Attack()
    {
        if (!GameManager.Instance.isCanAttack_Enemy)
        {
            return;
        }
    }

    public void Show_Continue()
    {

        var non_dead = bubbleAtk.FindAll(x => !x.isDead);
        // Both buttons hide when no target is left or this level's continue key holds a non-zero
        // value.
        if (non_dead.Count <= 0 || PlayerPrefs.GetInt("Continute_Attack_Enemy_" + (GameManager.Instance.level), 0) != 0)
        {
            AttackEnd.SetActive(false);
            AttackContinue.SetActive(false);
            return;
        }
        AttackEnd.SetActive(true);
        AttackContinue.SetActive(true);
    }

    public int rocket;
    /// <summary>
    /// Three rockets per attack, added to any bought before it.
    /// </summary>
    public void AddRocket()
    {
        rocket += 3;
    }
    public void AddRocketAds()
    {
        rocket++;
    }
    /// <summary>
    /// One TNT is spent: with none left the attack ends, otherwise the live targets show again.
    /// </summary>
    public void Rocket_Use()
    {
        rocket--;
        // The check runs after the decrement, so with one TNT left that shot is the last and the
        // attack ends.
        if (rocket <= 0)
        {
            UI_Build.Instance.Attack_End();
            return;
        }
        Bubble_Show_Island();
    }
    /// <summary>
    /// Every target comes back to life and is shown again.
    /// </summary>
    public void RestartHealthBarEnemy()
    {
        bubbleAtk.ForEach(x => x.isDead = false);
        Bubble_Show_Island();
    }
    /// <summary>
    /// Also true for an empty list, as TrueForAll finds nothing that fails.
    /// </summary>
    public bool isAllDead => bubbleAtk.TrueForAll(x => x.isDead);
    /// <summary>
    /// What the attack won: the level's reward in the share of the targets down.
    /// </summary>
    public int Reward(int _rewardLevel)
    {
        // Multiplying before dividing keeps the share under integer division: reward 100 with 2 of
        // 3 down gives 200 / 3 = 66.
        return _rewardLevel * bubbleAtk.FindAll(x => x.isDead).Count / bubbleAtk.Count;
    }
}
