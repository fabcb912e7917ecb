using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Placed in a scene as a spawn marker; moves the persistent player here when the player's
/// lastScene equals this object's name.
/// </summary>
public class colliderposition : MonoBehaviour
{
    public string currentScene;

    // Start is called before the first frame update
    void Start()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        if (player != null)
        {
            if(player.GetComponent<PlayerMovement>().lastScene == gameObject.name)
            {
                player.transform.position = transform.position;
                // Overwrite lastScene so the next scene's marker named after this scene is
                // matched.
                player.GetComponent<PlayerMovement>().lastScene = currentScene;
            }

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
