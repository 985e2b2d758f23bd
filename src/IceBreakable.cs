using UnityEngine;

public class IceBreakable : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Break()
    {
        Destroy(transform.parent.gameObject); //destroy the root object
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<ProjectileController>())
        {

            if(gameObject.transform.parent.gameObject.tag == "Icechain") //breakable object is linked by a chain to this dynamic pillar
            {
                print("ball hits icechain");
                TrampoleneController tScriptRef = transform.parent.gameObject.GetComponentInChildren<TrampoleneController>();
                if (tScriptRef)
                {
                    tScriptRef.FreeConstraints();
                    tScriptRef.gameObject.transform.parent = null;
                }

                DynamicPillar dpScriptRef = transform.parent.gameObject.GetComponentInChildren<DynamicPillar>();

                if (dpScriptRef)
                {
                    dpScriptRef.FreeConstraints();
                    dpScriptRef.gameObject.transform.parent = null;

                }

                Destroy(gameObject.transform.parent.gameObject); // frees from the chain, then destroys the breakable icechain proper
                Destroy(other.gameObject);
            }
            else
            {
                ProjectileController bulletScript = other.gameObject.GetComponent<ProjectileController>();
                if (bulletScript.Charged) //if the bullet is a "charged bullet" then it can break the ice wall, since the above covers the ice chain breaking stuff
                                          //otherwise it cannot break it cuz it is a normal shot
                {
                    Destroy(gameObject.transform.parent.gameObject);
                    //destroy the breakable object (the root)
                }
            }
        }
    }
}
