using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Trap_CollumRandom : MonoBehaviour
{
    [SerializeField] private List<GameObject> trap = null;
    [SerializeField] private Animator anim = null;
    [SerializeField] private Collider hitBox = null;
    private List<Vector3> trans = new List<Vector3>();
    private int standingIndex;

    int i;

    private void OnEnable()
    {
    }

    public void Event_Random()
    {
        // With one column or fewer there is no other index to move to, so the choice stays as it
        // is.
        if (trap == null || trap.Count <= 1)
            return;

        // standingIndex starts at 0, so the first call never picks index 0.
        int currentIndex = standingIndex;

        // Tạo một danh sách các chỉ số có thể chọn, không bao gồm chỉ số hiện tại
        List<int> availableIndexes = new List<int>();
        for (int i = 0; i < trap.Count; i++)
        {
            if (i != currentIndex)
            {
                availableIndexes.Add(i);
            }
        }

        // Chọn ngẫu nhiên từ các chỉ số còn lại
        int randomIndex = availableIndexes[UnityEngine.Random.Range(0, availableIndexes.Count)];

        // Bây giờ không thể bằng với standingIndex nữa vì đã được loại bỏ
        standingIndex = randomIndex;

        // Only the picked column stands.
        for (int i = 0; i < trap.Count; i++)
        {
            trap[i].SetActive(i == standingIndex);
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            other.GetComponent<InputMove>().Character_Die();
        }
    }

    [ContextMenu(nameof(Run))]
    public void Run()
    {
        Event_Random();
    }
}
