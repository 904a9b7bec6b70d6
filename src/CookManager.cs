/*
 * Turns released ingredients into bullets by matching the growing dish against each recipe's
 * ordered list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CookManager : MonoBehaviour
{
    [SerializeField] private Recipe[] _recipes;
    private readonly List<IngredientType> _dish = new();

    public void ReleaseAt(Vector3 position, IngredientType type)
    {
        _dish.Add(type);
        var recipe = _recipes.FirstOrDefault(r => r.Ingredients.SequenceEqual(_dish));
        if (recipe != null)
        {
            Instantiate(recipe.BulletPrefab, position, Quaternion.identity);
            _dish.Clear();
        }
        else if (_recipes.Any(r => r.Ingredients.Take(_dish.Count).SequenceEqual(_dish)) == false)
        {
            _dish.Clear();
        }
    }
}
