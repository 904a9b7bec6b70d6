/*
 * Serializable data pairing a name and ingredient list with a bullet prefab.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Recipe {
    public GameObject BulletPrefab;
    public string Name;
    public List<IngredientType> Ingredients;
}
