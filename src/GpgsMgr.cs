using UnityEngine;

public class GpgsMgr : MonoBehaviour
{
    // The Play Games saved-game text.
    public string m_saveData;
}
