/*
 * Keeps the first object with this component across scene loads and destroys any later copy.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
 static GameObject instance;
    private void Awake()
      {
          DontDestroyOnLoad(gameObject);
          if(instance == null)
          {
            instance = gameObject;
          }
          else
          {
            Destroy(gameObject);
          }
      }

}
