using UnityEngine;

public class BlowerTrigger : MonoBehaviour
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
        if(collision.gameObject.GetComponent<ProjectileController>())
        {
            print("trigger is knocked by proj");
            var parent = transform.parent.gameObject;
            Blower blower = parent.GetComponent<Blower>();
            if (blower.CanFire)
            {
                blower.Fire();
            }
            else
            {
                print("wood chipper idling!");
            }
        }
    }
}
