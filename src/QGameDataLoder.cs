using UnityEngine;

public class QGameDataLoder : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Reads QGameDataMgr.Get when this component starts; the local is never used afterwards.
		QGameDataMgr dataMgr = QGameDataMgr.Get;
	}
}
