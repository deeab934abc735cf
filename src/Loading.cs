/*
 * Starts loading the next level asynchronously as soon as the scene starts. It fills a UI image
 * bar with the load progress each frame until loading is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;


public class Loading : MonoBehaviour
{
    [SerializeField]
    private Image loadingBar;
    [SerializeField]
    private string nextLevel;

    IEnumerator LoadNext()
    {
        AsyncOperation loadLevel = SceneManager.LoadSceneAsync(nextLevel);
        
        while (!loadLevel.isDone)
        {
            // Unity reports load progress only up to 0.9 before activation, so dividing by 0.9
            // maps it to a full bar; for example, 0.45 fills half.
            loadingBar.fillAmount = Mathf.Clamp01(loadLevel.progress / 0.9f);
            
            yield return null;
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadNext());
    }
}
