/*
 * Receives store initialization through an empty callback, so it does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;

public class IAPRestore : MonoBehaviour
{
    public void OnInitialized(IStoreController controller, IExtensionProvider provider)
    {
    }
}
