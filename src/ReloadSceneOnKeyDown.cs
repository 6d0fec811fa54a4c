using UnityEngine;
using UnityEngine.SceneManagement;
 
public class ReloadSceneOnKeyDown : MonoBehaviour
{
    //The R key will be the reset command key
    public KeyCode reloadKey = KeyCode.R;
    void Update()
    {
        // Single mode unloads every loaded scene, so additive scenes are dropped too.
        if (Input.GetKeyDown(reloadKey))
        {
            //Restart our scene
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex,LoadSceneMode.Single);
        }
    }
}
