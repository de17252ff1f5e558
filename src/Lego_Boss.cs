/*
 * Base for bosses: Awake stores the instance in the static Instance, and Hit_Start and Hit_Die are
 * empty hooks for subclasses.
 */
using DG.Tweening;
using MoreMountains.NiceVibrations;
using UnityEngine;

public class Lego_Boss : MonoBehaviour
{
    public static Lego_Boss Instance;

    void Awake()
    {
        Instance = this;
    }
    
    public virtual void Hit_Start()
    {
        
    }

    public virtual void Hit_Die()
    {
        
    }
}
