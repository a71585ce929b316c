/*
 * Loads the scene named test the first frame any key goes down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayMovieByMaterial : MonoBehaviour
{
    void Update()
    {
        if (Input.anyKeyDown == true)
        {
            SceneManager.LoadScene("test");
        }
    }



}
