/// <summary>
/// Names six ingredient kinds, valued zero upward in declaration order.
/// </summary>
public enum IngredientType
{
    Pepper,
    Tomato,
    Dough,
    Meat,
    Cheese,
    Salsa
}
