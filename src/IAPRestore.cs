using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class IAPRestore : MonoBehaviour
{
    public void OnInitialized(IStoreController controller, IExtensionProvider provider)
    {
    }
}
