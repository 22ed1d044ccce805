/*
 * Subclasses the UI input field only to make its protected label refresh callable from outside.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class CanHideInputField : InputField
{
    #region Public

    /// <summary>
    /// 手动调用Text组件的更新
    /// </summary>
    public void MyUpdateLabel()
    {
        base.UpdateLabel();
        return;
    }

    #endregion
}
