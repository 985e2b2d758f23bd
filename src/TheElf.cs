/*
 * Sets the defeated flag and prints a line when it collides with an object carrying a
 * ProjectileController; nothing resets the flag.
 */
using UnityEngine;

public class TheElf : MonoBehaviour
{
    private bool defeated;

    public bool Defeated
    {
        get
        {
            return defeated;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<ProjectileController>())
        {
            print("elf defeated");
            defeated = true;
        }
    }
}
