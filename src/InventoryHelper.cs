/*
 * Prepares the Inventory on Awake and adds the flare shown by the linked FlareView to it, saving
 * straight after. The context menu entries add a flare or clear the inventory from the Inspector.
 */
using Fireworks.Api;
using Fireworks.Views;
using UnityEngine;

public class InventoryHelper : MonoBehaviour
{
    [SerializeField]
    private FlareView _flareView;


    private void Awake()
    {
        Inventory.Instantiation();
    }

    public void AddFlare()
    {
        if(_flareView != null)
        {
            FlareInfo info = _flareView.GetInfo();
            Debug.Log(info.ToString());
            Inventory.Add(info);
            Inventory.Save();
        }
    }

    [ContextMenu("AddFlare")]
    private void Test()
    {
        AddFlare();
    }

    [ContextMenu("Clear")]
    private void Clear()
    {
        Inventory.Clear();
    }
}
