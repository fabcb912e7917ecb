/*
 * Moves the single persistent player from raw axis input each frame, skipping the step when the
 * collision helper reports a blocker ahead, and feeds the same input to the animator and sprite
 * flip. Scale is then interpolated between minScale and maxScale by height.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed = 5f;
    public Animator animator;
    public SpriteRenderer spriteRenderer;
    public PlayerCollision playerCollision;
    public string lastScene = "2";

    public Vector3 maxScale = new Vector3(2f, 2f, 2f);
    public Vector3 minScale = new Vector3(0.5f, 0.5f, 0.5f);
    public float maxYPosition = 10f;
    public float minYPosition;

    static GameObject instance;
      private void Awake()
      {
        DontDestroyOnLoad(gameObject);
        if (instance == null)
        {
            instance = gameObject;
        }
        else
        {
            Destroy(gameObject);
        }
      }
    // Update is called once per frame
    void Update()
    {
        float moveHorizontal = Input.GetAxisRaw("Horizontal");
        float moveVertical = Input.GetAxisRaw("Vertical");
        
        // Normalizing keeps diagonal speed equal to straight speed, so (1,1) becomes about
        // (0.71,0.71).
        Vector3 movement = new Vector3(moveHorizontal, moveVertical, 0f).normalized;
 
        // A blocked step is skipped whole, so the player does not slide along a wall on the other
        // axis.
        if (!playerCollision.IsMovingAgainstCollider(movement))
        {
            transform.Translate(movement * moveSpeed * Time.deltaTime);
        }

        animator.SetFloat("Speed", Mathf.Abs(moveHorizontal) + Mathf.Abs(moveVertical));

        if (moveHorizontal < 0.0f)
        {
            spriteRenderer.flipX = false;
        }
        else if (moveHorizontal > 0.0f)
        {
            spriteRenderer.flipX = true;
        }

        if (moveVertical < 0.0f && moveHorizontal == 0f)
        {
            animator.SetBool("MoveDown", true);
        }
        else
        {
            animator.SetBool("MoveDown", false);
        }

        if (moveVertical > 0.0f && moveHorizontal == 0f)
        {
            animator.SetBool("MoveUp", true);
        }
        else
        {
            animator.SetBool("MoveUp", false);
        }

        // With minYPosition 0 and maxYPosition 10, y = 5 gives factor 0.5 and scale
        // (1.25,1.25,1.25); outside that range the factor clamps to 0 or 1.
        float interpolationFactor = Mathf.InverseLerp(minYPosition, maxYPosition, transform.position.y);
        Vector3 newScale = Vector3.Lerp(minScale, maxScale, interpolationFactor);
        transform.localScale = newScale;
    }


}
