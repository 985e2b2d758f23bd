using UnityEngine;

public class PillarController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "DynamicPillar")
        {
            var _rbRef = collision.gameObject.GetComponent<Rigidbody2D>();
            _rbRef.constraints = RigidbodyConstraints2D.FreezeAll; 
        }
    }
}
