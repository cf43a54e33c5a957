/*
 * Opens and closes the recipe editor's seven category forms and applies pending deletions to the
 * shared MainFactory lists. Each Active method shows a form and puts that category's key in
 * RecipeManager.nowSet; RecipeManager.Start and Adddrink.Start read this key to pick the list they
 * display. Each Close method hides the form, clears nowSet and turns off BagUnit delete mode.
 * Update then removes, every frame, the name BagUnit.OnMouseDown left in BagUnit.deleteList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActiveManager : MonoBehaviour
{
    public GameObject drinkForm;
    public GameObject iceForm;
    public GameObject sugarForm;
    public GameObject cupForm;
    public GameObject teaForm;
    public GameObject refrForm;
    public GameObject materialForm;
  
    public void ActiveDrinkForm()
    {
        drinkForm.SetActive(true);
        RecipeManager.nowSet = "飲料";
    }

    public void CloseDrinkForm()
    {
        drinkForm.SetActive(false);
        RecipeManager.nowSet = "";
        // Leaving delete mode here lets the form scripts' Update blank their delete prompt.
        BagUnit.delete = false;
    } 

    public void ActiveIceForm()
    {
        iceForm.SetActive(true);
        RecipeManager.nowSet = "冰塊";
    }

    public void CloseIceForm()
    {
        iceForm.SetActive(false);
        RecipeManager.nowSet = "";
        BagUnit.delete = false;
    } 

    public void ActiveSugarForm()
    {
        sugarForm.SetActive(true);
        RecipeManager.nowSet = "糖度";
    }

    public void CloseSugarForm()
    {
        sugarForm.SetActive(false);
        RecipeManager.nowSet = "";
        BagUnit.delete = false;
    } 

    public void ActiveCupForm()
    {
        cupForm.SetActive(true);
        RecipeManager.nowSet = "杯子";
    }

    public void CloseCupForm()
    {
        cupForm.SetActive(false);
        RecipeManager.nowSet = "";
        BagUnit.delete = false;
    } 

    public void ActiveTeaForm()
    {
        teaForm.SetActive(true);
        RecipeManager.nowSet = "RO";
    }

    public void CloseTeaForm()
    {
        teaForm.SetActive(false);
        RecipeManager.nowSet = "";
        BagUnit.delete = false;
    } 

    public void ActiveRefrForm()
    {
        refrForm.SetActive(true);
        RecipeManager.nowSet = "冰箱";
    }

    public void CloseRefrForm()
    {
        refrForm.SetActive(false);
        RecipeManager.nowSet = "";
        BagUnit.delete = false;
    } 

    public void ActiveMaterialForm()
    {
        materialForm.SetActive(true);
        RecipeManager.nowSet = "加料";
    }

    public void CloseMaterialForm()
    {
        materialForm.SetActive(false);
        RecipeManager.nowSet = "";
        BagUnit.delete = false;
    }

    /// <summary>
    /// Forms are tested in a fixed order, and only the first active one is handled. For example,
    /// with materialForm open and deleteList "珍珠", Material drops "珍珠" and deleteList becomes "". A
    /// name that is not in the list, or a null deleteList before any click, leaves the list
    /// unchanged.
    /// </summary>
    private void Update()
    {
        if (refrForm.activeSelf)//當刪除介面啟動時..
        {
            MainFactory.Refr.Remove(BagUnit.deleteList);
            // Clearing the name after the pass keeps a stale selection from being removed from
            // another list once a different form is opened.
            BagUnit.deleteList = "";//然後把刪除選到的項目的名字清掉
        }
        else if (materialForm.activeSelf)//當刪除介面啟動時..
        {
            MainFactory.Material.Remove(BagUnit.deleteList);
            BagUnit.deleteList = "";//然後把刪除選到的項目的名字清掉
        }
        else if (cupForm.activeSelf)//當刪除介面啟動時..
        {
            MainFactory.Cup.Remove(BagUnit.deleteList);
            BagUnit.deleteList = "";//然後把刪除選到的項目的名字清掉
        }
        else if (teaForm.activeSelf)//當刪除介面啟動時..
        {
            MainFactory.Tea.Remove(BagUnit.deleteList);
            BagUnit.deleteList = "";//然後把刪除選到的項目的名字清掉
        }
        else if (iceForm.activeSelf)//當刪除介面啟動時..
        {
            MainFactory.Ice.Remove(BagUnit.deleteList);
            BagUnit.deleteList = "";//然後把刪除選到的項目的名字清掉
        }
        else if (sugarForm.activeSelf)//當刪除介面啟動時..
        {
            MainFactory.Sugar.Remove(BagUnit.deleteList);
            BagUnit.deleteList = "";//然後把刪除選到的項目的名字清掉
        }
        else if (drinkForm.activeSelf && BagUnit.deleteList != "")//當刪除介面啟動時..
        {
            // The record and the name are removed together so that DrinkDic and Drink stay in
            // step. Returning right after Remove ends the foreach before it moves on over the
            // changed list, which would throw.
            foreach(DrinkRec element in MainFactory.DrinkDic)
            {
                if(element.drinksave == BagUnit.deleteList) 
                {
                    
                    MainFactory.DrinkDic.Remove(element);
                    MainFactory.Drink.Remove(BagUnit.deleteList);
                    BagUnit.deleteList = "";
                    return;
                }

            }
        }
    }



}
