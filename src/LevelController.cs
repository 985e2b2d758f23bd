using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelController : MonoBehaviour
{
    public GameObject[] elfs;
    private bool elf0Defeated;
    private bool elf1Defeated;
    private bool elf2Defeated;
    private bool elf3Defeated;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
      

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit(); //exit the game on android
        }

        if(elfs[0] != null)
        {
            if (elfs[0].GetComponent<TheElf>().Defeated)
                elf0Defeated = true;
        }
        else
        {
            elf0Defeated = true; //treat as victory if elf object removed
        }

        if (elfs[1] != null)
        {
            if (elfs[1].GetComponent<TheElf>().Defeated)
                elf1Defeated = true;
        }
        else
        {
            elf1Defeated = true; //treat as victory if elf object removed
        }

        if (elfs[2] != null) //if object existent
        {
            if (elfs[2].GetComponent<TheElf>().Defeated)
                elf2Defeated = true;
        }
        else
        {
            elf2Defeated = true; //treat as victory if elf object removed
        }

        if (elfs[3] != null)
        {
            if (elfs[3].GetComponent<TheElf>().Defeated)
                elf3Defeated = true;
        }
        else
        {
            elf3Defeated = true; //treat as victory if elf object removed
        }



        if (elf0Defeated && elf1Defeated && elf2Defeated && elf3Defeated)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
