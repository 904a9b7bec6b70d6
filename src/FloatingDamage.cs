/*
 * A damage label that rises at _speed units per second and destroys itself once Time.time passes
 * the moment _lifeTime after Awake.
 */
using UnityEngine;

public class FloatingDamage : MonoBehaviour
{
    [SerializeField] private float _speed = 1;
    [SerializeField] private float _lifeTime = 1;
    private TextMesh _textMesh;
    private float _destroyTime;

    private void Awake()
    {
        _textMesh = GetComponent<TextMesh>();
        _destroyTime = Time.time + _lifeTime;
    }

    private void Update()
    {
        transform.position += Vector3.up * _speed * Time.deltaTime;
        if (Time.time > _destroyTime)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Needs Awake to have run first, since Awake sets _textMesh.
    /// </summary>
    public void DefineDamage(int damage)
    {
        _textMesh.text = damage.ToString();
    }
}
