using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonTestScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ResetClicked()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void NextClicked()
    {
        int buildIdx = SceneManager.GetActiveScene().buildIndex + 1;
        if (SceneManager.sceneCountInBuildSettings > buildIdx)
        {
            SceneManager.LoadScene(buildIdx); 
        }
  

    }

    public void PrevClicked()
    {
        int buildIdx = SceneManager.GetActiveScene().buildIndex - 1;
        if(buildIdx > -1 && buildIdx != 0) //scene build indeces must start from 1 although i start at 0
        {
            SceneManager.LoadScene(buildIdx);
        }

    }

    public void HomeClicked()
    {
        SceneManager.LoadScene(0);
    }
}
