/*
 * Each frame writes the device's push-notification registration ID and MAC address, both read
 * through AOSSubSystemManager, into the GUIText objects named "GUIId" and "GUIMacAdress", and logs
 * the ID. GetPCMacAddress instead reads the first non-empty physical address from the local
 * network interfaces.
 */
using UnityEngine;
using System.Net.NetworkInformation;


public class SystemSubHelper : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Both GUIText objects are looked up by name on every frame, not cached.
        GameObject guiTest = GameObject.Find("GUIId");
        GUIText guiText = guiTest.GetComponent<GUIText>();
        guiText.text = GetPushNotificationRegID();
        Debug.Log(guiText.text);

        GameObject macAddress = GameObject.Find("GUIMacAdress");
        GUIText macAdressText = macAddress.GetComponent<GUIText>();
        macAdressText.text = GetMacAddress();
    }

    public string GetMacAddress()
    {
        return AOSSubSystemManager.Get.GetMacAddress();
    }

    public string GetPushNotificationRegID()
    {
        return AOSSubSystemManager.Get.GetGCMRegId();
    }

    private string GetPCMacAddress()
    {
        string macAddresses = string.Empty;

        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
        foreach (NetworkInterface adapter in nics)
        {
            PhysicalAddress mac = adapter.GetPhysicalAddress();

            // Adapters with an empty address are skipped. The first one with an address ends the
            // search, and an empty string is returned if none has one.
            if (mac.ToString() != string.Empty)
            {
                macAddresses = mac.ToString();
                return macAddresses;
            }
        }

        return string.Empty;
    }
}
