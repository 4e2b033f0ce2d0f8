// Stand-in for the AOS subsystem plug-in (AOSSubSystemManager, the phone's subsystem on Android): the device's ids.
// This machine is the device: its MAC address comes from its network interfaces; it has no push (GCM) registration id.
using System.Net.NetworkInformation;

public class AOSSubSystemManager
{
	static AOSSubSystemManager m_instance = null;
	public static AOSSubSystemManager Get
	{
		get
		{
			if (null == m_instance)
				m_instance = new AOSSubSystemManager();
			return m_instance;
		}
	}

	// the hardware address of the first interface that has one (not the loopback), as xx:xx:xx:xx:xx:xx; empty when none
	public string GetMacAddress()
	{
		foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
		{
			byte[] bytes = adapter.GetPhysicalAddress().GetAddressBytes();
			if (bytes.Length == 0 || adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
				continue;
			string[] parts = new string[bytes.Length];
			for (int i = 0; i < bytes.Length; i++)
				parts[i] = bytes[i].ToString("x2");
			return string.Join(":", parts);
		}
		return string.Empty;
	}

	// no push service here: the registration id is empty, as on a device not registered
	public string GetGCMRegId()
	{
		return string.Empty;
	}
}
