/*
 * Holds player health: TakeDamage subtracts the damage, shows health over _maxHealth on the health
 * bar, and reloads the active scene once health is zero or less.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
    [SerializeField] private int _maxHealth = 100;
    [SerializeField] private Image _healthBar;
    private int _health;
    public static PlayerManager Instance { get; private set; }
    public Transform PlayerTransform => transform;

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
        _health = _maxHealth;
    }

    public void TakeDamage(int damage)
    {
        _health -= damage;
        // The fill is not clamped: with a maximum of 100 and -8 health left, the fill is -0.08.
        _healthBar.fillAmount = (float)_health / _maxHealth;
        if (_health <= 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
