/*
 * Refills one supply over a timed cooldown and shows progress on a UI bar that turns green when
 * ready. A Player entering the trigger moves that supply into the inventory and the timer starts
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SupplyCrate : MonoBehaviour
{
    [SerializeField] private IngredientType _ingredientType;
    [SerializeField] private SpriteRenderer _spriteRenderer;
    [SerializeField] private Sprite[] _ingredientSprites;
    [SerializeField] private int _amount = 1;
    [SerializeField] private Image _loadingBar;
    [SerializeField] private float _cooldown = 3;
    private bool _hasSupply = false;


    private float _counter;

    private void Start()
    {
        // The sprite array must be ordered by IngredientType value.
        _spriteRenderer.sprite = _ingredientSprites[(int)_ingredientType];
    }

    private void Update()
    {
        if (_hasSupply)
        {
            return;
        }

        _counter += Time.deltaTime;

        if (_counter > _cooldown)
        {
            _hasSupply = true;
            _loadingBar.color = Color.green;
            _counter = 0;
        }
        else
        {
            _loadingBar.color = Color.white;
            _loadingBar.fillAmount = _counter / _cooldown;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
  
            // Touching the crate while it is still loading gives nothing and keeps the progress
            // made so far.
            if (_hasSupply == false)
            {
                return;
            }
            // Clearing the flag lets Update count up again from zero.
            _hasSupply = false;
            InventoryManager.Instance.AddIngredient(_ingredientType);

        }
    }
}
