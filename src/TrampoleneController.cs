/*
 * Caches the Rigidbody2D in Start; FreeConstraints, which needs Start to have run, then keeps only
 * X position and rotation frozen, freeing vertical motion.
 */
using UnityEngine;

public class TrampoleneController : MonoBehaviour
{
    private Rigidbody2D rb2d;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    public void FreeConstraints()
    {
        print("freeing constraints of trampolene");
        rb2d.constraints = RigidbodyConstraints2D.FreezePositionX |
            RigidbodyConstraints2D.FreezeRotation;
    }
}
