/*
 * Button handlers choosing the save slot, 1 to 3, that MainFactory.Start loads.
 */
using UnityEngine;

public class SetRecipeNum : MonoBehaviour
{
    public void setRecipeNum1()
    {
        MainFactory.GameSetRecipe = 1;
    }
    public void setRecipeNum2()
    {
        MainFactory.GameSetRecipe = 2;
    }
    public void setRecipeNum3()
    {
        MainFactory.GameSetRecipe = 3;
    }
}
