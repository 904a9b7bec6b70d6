/*
 * Shakes the camera around its Awake position: OnCameraShake points at Shake, which stores a
 * strength and an end time _shakeTime ahead. Until that end time, each Update offsets x and y by
 * random amounts within the strength.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    [SerializeField] private float _shakeTime = .2f;
    private Vector3 _startPosition;
    private float _strength;
    private float _shakeEnd;
    public System.Action<float> OnCameraShake;
    public static CameraManager Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        _startPosition = transform.position;
        OnCameraShake = Shake;
    }

    private void Shake(float strength)
    {
        _strength = strength;
        _shakeEnd = Time.time + _shakeTime;
    }

    private void Update()
    {
        // After the end time the strength is 0, so the camera snaps back exactly to the start
        // position.
        var strength = Time.time < _shakeEnd ? _strength : 0;
        transform.position = _startPosition + new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength));
    }
}
