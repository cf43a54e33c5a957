/*
 * Serializable recipe slot read with JsonUtility; objectWhat carries a JSON list of DrinkRec
 * entries that Newtonsoft decodes separately.
 */
using System.Collections.Generic;
using System; 

[Serializable]
public class DrinkData
{
    public List<string> drinkWhat;
    public List<string> iceWhat;
    public List<string> sugarWhat;
    public List<string> cupWhat;
    public List<string> teaWhat;
    public List<string> refrWhat;
    public List<string> materialWhat;
    public string objectWhat;
}
