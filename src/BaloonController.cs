/*
 * Labels a balloon by recipe: setting RecipeIndex shows that recipe's sprite, and OnWeaponChange
 * draws the balloon white when the weapon index matches and grey otherwise.
 */
using UnityEngine;

public class BaloonController : MonoBehaviour
{
    [SerializeField] private Sprite[] _recipeSprites;
    private SpriteRenderer _spriteRenderer;
    private int _recipeIndex;

    public int RecipeIndex
    {
        get => _recipeIndex;
        set
        {
            _recipeIndex = value;
            _spriteRenderer.sprite = _recipeSprites[value];
        }
    }

    private void Awake()
    {
        _spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void OnWeaponChange(int currentIndex)
    {
        _spriteRenderer.color = currentIndex == _recipeIndex ? Color.white : Color.grey;
    }
}
