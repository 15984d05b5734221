/*
 * Keeps the purchase and cancel handlers of the building tapped last on a static instance. Shared
 * panel buttons call whichever building registered most recently.
 */
using UnityEngine;
using BayatGames.SaveGameFree;

public class buildingManager : MonoBehaviour
{
    public delegate void DelegateMethod();
    public DelegateMethod delegateMethod;
    public DelegateMethod delegateCancel;
    public static buildingManager instance;
 
    //start
    public void Start()
    {
       
       instance=this;

    }
    public void CallDelegateMethd()
    {
        delegateMethod();
    }
    public void CallDelegateCancel()
    {
        delegateCancel();
    }

    
}
