public enum IngredientType
{
    /// <summary>
    /// Underlying values follow declaration order, Pepper 0 to Salsa 5.
    /// </summary>
    Pepper,
    Tomato,
    Dough,
    Meat,
    Cheese,
    Salsa
}
