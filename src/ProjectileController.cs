/*
 * Stores one flag, read and set through Charged, that marks a projectile as charged.
 */
using UnityEngine;

public class ProjectileController : MonoBehaviour
{
    private bool charged;

    public bool Charged
    {
        get
        {
            return charged;
        }
        set
        {
            charged = value;
        }
    }
}
