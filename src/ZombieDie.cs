/*
 * On start, spawns a random number of randomly picked part prefabs as children at this object's
 * position, flinging each with a random velocity and spin.
 */
using UnityEngine;

public class ZombieDie : MonoBehaviour
{
    [SerializeField]
    private GameObject[] _parts;
    [SerializeField]
    private int _minParts;
    [SerializeField]
    private int _maxParts;
    [SerializeField]
    private float _force;
    [SerializeField]
    private float _minTorque;
    [SerializeField]
    private float _maxTorque;

    void Start()
    {
        // The integer overload excludes the maximum, so with 2 and 5 this spawns 2 to 4 parts.
        var count = Random.Range(_minParts, _maxParts);
        for (int i = 0; i < count; i++)
        {
            var part = Instantiate(_parts[Random.Range(0, _parts.Length)], transform.position, Quaternion.identity, transform).GetComponent<Rigidbody2D>();
            // Each axis is drawn separately, so velocities fill a square, not a circle.
            var force = new Vector2(Random.Range(-_force, _force), Random.Range(-_force, _force));
            var torque = Random.Range(_minTorque, _maxTorque);
            part.velocity = force;
            part.AddTorque(torque);
        }
    }
}
