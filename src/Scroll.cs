/*
 * Moves the object rightward each frame at a frame-rate-independent speed.
 */
using UnityEngine;

public class Scroll : MonoBehaviour
{
    [SerializeField] private float _scrollSpeed= 1f;


    private void Update()
    {
        transform.position += Vector3.right * _scrollSpeed* Time.deltaTime;
    }
}
