/*
 * Contract for objects whose hit points are changed through DegHp with an integer amount.
 */
using UnityEngine;

public interface IHealth
{
    void DegHp(int hp);
}
