/*
 * Counts collected ingredients: AddIngredient increments the entry at the type's integer value and
 * writes it to the Text at the same index, so _countTexts must hold one Text per IngredientType
 * value, in that order.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryManager : MonoBehaviour
{
    [SerializeField] private Text[] _countTexts;
    private int[] _counts;
    public static InventoryManager Instance { get; private set; }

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
        _counts = new int[_countTexts.Length];
    }

    public void AddIngredient(IngredientType type)
    {
        _counts[(int)type] += 1;
        _countTexts[(int)type].text = _counts[(int)type].ToString();
    }
}
