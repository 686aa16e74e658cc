/*
 * Copies the InputField's current text into _gpgsMgr.m_saveData when ChangeText is called; both
 * references must be set first, or a NullReferenceException is thrown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Test_InputField_Change : MonoBehaviour
{

    public InputField _inputField;
    public GpgsMgr _gpgsMgr;
    
    void Start()
    {
    }

    public void ChangeText()
    {
        _gpgsMgr.m_saveData = _inputField.text;
    }

    
}
