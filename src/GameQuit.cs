using UnityEngine;

public class GameQuit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any 2D trigger entry quits, with no tag check on other.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
   {   
        print("konec");
        Application.Quit();
   }
}
