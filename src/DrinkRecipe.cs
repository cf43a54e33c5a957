/*
 * Holds one drink's seven choices, from drink through material, in private fields that Recipe sets
 * together from its seven arguments in the same order.
 */
using UnityEngine;
using UnityEngine.UI;


public class DrinkRecipe : MonoBehaviour
{
private string saveDrink;
private string saveice;
private string savesugar;
private string savecup;
private string savetea;
private string saverefr;
private string savematerial;

    public void Recipe(string drink, string ice, string sugar, string cup, string tea, string refr, string material)
    {

        saveDrink = drink;
        saveice = ice;
        savesugar = sugar;
        savecup = cup;
        savetea = tea;
        saverefr = refr;
        savematerial = material;
    }

    
}
