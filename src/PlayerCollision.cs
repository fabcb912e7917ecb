/*
 * Answers overlap queries for its object, ignoring hits on that object itself: whether anything
 * lies in a fixed box around it, and whether the point half a move ahead is occupied.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
     public bool IsColliding()
    {
        // The box is one unit square centred on the position, whatever the object's scale.
        Vector2 bottomLeft = transform.position - new Vector3(0.5f, 0.5f, 0f); 
        Vector2 topRight = transform.position + new Vector3(0.5f, 0.5f, 0f);

        Collider2D[] colliders = Physics2D.OverlapAreaAll(bottomLeft, topRight);

        foreach (Collider2D collider in colliders)
        {
            if (collider.gameObject != gameObject)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsMovingAgainstCollider(Vector3 movement)
    {
        Vector2 currentPos = transform.position;

         // Only the dominant axis is probed; on a tie, zero movement included, the vertical probe
         // is used.
         if (Mathf.Abs(movement.x) > Mathf.Abs(movement.y))
         {
            Collider2D collider = Physics2D.OverlapPoint(currentPos + new Vector2(movement.x, 0f) * 0.5f);
             if (collider != null && collider.gameObject != gameObject)
             {
                 return true;
             }
         }
         else 
         {
             Collider2D collider = Physics2D.OverlapPoint(currentPos + new Vector2(0f, movement.y) * 0.5f);
             if (collider != null && collider.gameObject != gameObject)
             {
                 return true;
             }
        }

        return false;
    }

}
