/// <summary>
/// One recipe entry: a drink name with its ice, sugar, cup, tea, fridge item and topping;
/// RandomDrink treats "X" as none.
/// </summary>
public class DrinkRec
{
    public string drinksave { get; set;}
    public string icesave { get; set;}
    public string sugarsave { get; set;}
    public string cupsave { get; set;}
    public string teasave { get; set;}
    public string refrsave { get; set;}
    public string materialsave { get; set;}
}
