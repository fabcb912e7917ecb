using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTrans : MonoBehaviour
{
    public string sceneToLoad; // Scéna Pro teleport
    public Transform spawnPoint; 

    public void OnTriggerEnter2D(Collider2D other) // Kolize se spusti kdyz je aktivni neco do collideru
    {
        if (other.CompareTag("Player") && !other.isTrigger) // Kdy narazi jakykoliv GameObject Player tagem
        {
            // The coroutine runs on this object, so it is kept through the load.
            DontDestroyOnLoad(gameObject);
            StartCoroutine(LoadSceneAsync(sceneToLoad, other.gameObject)); // Async funkce
        }
    }

    /// <summary>
    /// Waits until the load finishes before moving the player, so spawnPoint must survive the scene
    /// change.
    /// </summary>
    private IEnumerator LoadSceneAsync(string sceneName, GameObject player)
    {
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(sceneName); // Načtení dalsi scény

        while (!asyncLoad.isDone) // Jakmile se scéna načte
        {
            yield return null;
        }

        // Nastavit pozici spawn pointu
        player.transform.position = spawnPoint.position;
        Destroy(gameObject);
    }
}
