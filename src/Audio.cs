/*
 * Restarts the assigned AudioSource each frame any key goes down.
 */
using UnityEngine;
public class Audio : MonoBehaviour
{
    public AudioSource play;
    private void Update()
    {
        if (Input.anyKeyDown == true)
        {
            play.Play();
        }
    }

}
