/*
 * Follows the mouse until Fire1 is pressed, then reports its position and type to the parent
 * CookManager, turns on its collider and stops following; its first collision makes it kinematic.
 */
using UnityEngine;

public class SimulatedIngredient : MonoBehaviour
{
    [SerializeField] private IngredientType _type;
    private void Update()
    {
        var mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Without this, the object would take the camera's depth instead of its own.
        mousePosition.z = transform.position.z;
        transform.position = mousePosition;
        if (Input.GetButtonDown("Fire1"))
        {
            GetComponentInParent<CookManager>()
                .ReleaseAt(transform.position, _type);
            GetComponent<Collider2D>().enabled = true;
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            enabled = false;
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        GetComponent<Rigidbody2D>().isKinematic = true;
        enabled = false;
    }
}
