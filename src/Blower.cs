using UnityEngine;

public class Blower : MonoBehaviour
{
    private bool canFire;

    public bool CanFire
    {
        get
        {
            return canFire;
        }
        set
        {
            canFire = value;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void Fire()
    {
        var blowerSpawn = GetComponentInChildren<BlowerSpawn>();

        blowerSpawn.Spawn();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
    }
}
