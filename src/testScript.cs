using UnityEngine;

/// <summary>
/// Holds arrays that nothing reads.
/// </summary>
public class testScript : MonoBehaviour
{
    private Peoples[] People = new Peoples[9];
    private Peoples[] Truepeople = new Peoples[3];

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
