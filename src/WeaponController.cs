using UnityEngine;

public class WeaponController : MonoBehaviour
{
    private Vector3 _startLocalPosition;
    private float _nextComeBack;

    // Start is called before the first frame update
    void Start()
    {
        _startLocalPosition = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > _nextComeBack)
        {
            transform.localPosition = _startLocalPosition;
        }
    }

    internal void WeaponRecoil(Vector2 direction, float fireRate)
    {
        // Kicks the weapon 0.1 units opposite the shot direction.
        transform.localPosition -= (Vector3)direction * .1f;
        // Returns just before the next shot, e.g. fireRate 0.5 restores after 0.45 seconds.
        _nextComeBack = fireRate*.9f + Time.time;
    }
}
