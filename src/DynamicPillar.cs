using UnityEngine;

public class DynamicPillar : MonoBehaviour
{
    private Rigidbody2D rb2d;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void FreeConstraints()
    {
        print("freeing constraints of dynamic pillar");
        // Replaces all constraints, leaving only vertical movement free.
        rb2d.constraints = RigidbodyConstraints2D.FreezePositionX |
            RigidbodyConstraints2D.FreezeRotation;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "DynamicPillar")
        {
            // Returns one Breakable-tagged object, or null once none remains.
            var _breakableGO = GameObject.FindGameObjectWithTag("Breakable");

            //this indicates that it was already used, so this did not update successfully
            if(_breakableGO == null)
            {
                print("ice block already broken");
            }
            else
            {
                IceBreakable _iceRef = _breakableGO.GetComponentInChildren<IceBreakable>();
                _iceRef.Break();
            }
        }
    }
}
