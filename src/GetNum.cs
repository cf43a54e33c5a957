using UnityEngine;

/// <summary>
/// Records which history row was clicked.
/// </summary>
public class GetNum : MonoBehaviour
{
    public static int clickNum;
    
    // Start is called before the first frame update
    void Start()
    {
        clickNum = 0;
    }
    public void getNum(){
        // The sibling index must match the PlayerDataList order, which holds while rows are
        // instantiated in list order.
        clickNum = this.transform.GetSiblingIndex();
    }
}
