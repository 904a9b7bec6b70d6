/*
 * Chases its Target using physics velocity, takes hits that are reduced when the recipe does not
 * match, and deals contact damage to the player on a cooldown. Target must be set before the first
 * physics step. Each hit spawns a floating damage number and pauses steering for a set stun time.
 * When health drops to zero or below, it shakes the camera, spawns a death effect and destroys
 * itself. SetRecipe also passes the full-damage recipe to the speech balloon.
 */
using UnityEngine;

public class Zombie : MonoBehaviour
{
    [SerializeField] private float _hitStunTime;
    [SerializeField] private GameObject _floatingDamage;
    [SerializeField] private int _power = 12;
    [SerializeField] private float _speed = 3;
    [SerializeField] private float _health = 50;
    [SerializeField] private float _shakeOnDeath = .05f;
    [SerializeField] private GameObject _zombieDie;
    [SerializeField] private float _randomTalkTime= 8;
    [SerializeField] private float _damageReduction = .2f;
    [SerializeField] private GameObject _baloon;
    [SerializeField] private float _cooldown = 1;
    public Transform Target { get; set; }
    public int Recipe { get; set; }

    private float hitCountdown;

    private Rigidbody2D _rigidbody2D;
    private SpriteRenderer _spriteRenderer;
    private BaloonController _baloonController;


    private float _nextAttackTime;

    private void Awake()
    {
        _rigidbody2D = GetComponent<Rigidbody2D>();
        _spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        // The balloon is spawned as a child so it moves with the zombie.
        _baloonController = Instantiate(_baloon, transform).GetComponent<BaloonController>();
    }

    private void FixedUpdate()
    {
        hitCountdown -= Time.fixedDeltaTime;

        // While stunned, the last velocity is left as it was.
        if (hitCountdown > 0)
        {
            return;
        }

        var direction = (Target.position - transform.position).normalized;

        _rigidbody2D.velocity = direction  * _speed;


        _spriteRenderer.flipX = direction.x < 0;
    }

    public void Hit(int damage, int recipe)
    {
        // Destroy is deferred, so hits can still arrive after death; this check stops them.
        if (_health <= 0)
        {
            return;
        }
        if (recipe != Recipe)
        {
           // For example, damage 12 with a reduction of 0.2 becomes round(2.4) = 2.
           damage = Mathf.RoundToInt(damage * _damageReduction);
        }

        var floatingInstance = Instantiate(_floatingDamage, transform.position, Quaternion.identity);
        floatingInstance.GetComponent<FloatingDamage>().DefineDamage(damage);
        _health -= damage;

        hitCountdown = _hitStunTime;

        if (_health <= 0)
        {
            Death();
        }

    }

    public void Death()
    {
        CameraManager.Instance.OnCameraShake.Invoke(_shakeOnDeath);

        Instantiate(_zombieDie, transform.position, Quaternion.identity);

        Destroy(gameObject);
    }

    public void SetRecipe(int recipe)
    {
        Recipe = recipe;
        _baloonController.RecipeIndex = Recipe;
    }

    private void OnCollisionStay2D(Collision2D other)
    {
        if(other.collider.CompareTag("Player") == false)
        {
            return;
        }

        // OnCollisionStay2D fires every physics step, so this check limits damage to once per
        // cooldown.
        if (Time.time < _nextAttackTime)
        {
            return;
        }

        PlayerManager.Instance.TakeDamage(_power);
        _nextAttackTime = Time.time + _cooldown;
    }
}
