/*
 * Base class for cells of a ScrollLoopController. init stores the controller, data and index
 * without redrawing. Assigning DataObject stores the data and then calls the virtual
 * configureCellData, which subclasses such as DemoCell override to build their content.
 */
using UnityEngine;

public class ScrollCell : MonoBehaviour
{
    public object DataObject
    {
        get { return dataObject; }
        set
        {
            dataObject = value;
            // Every assignment redraws, even when the same object is assigned again.
            configureCellData();
        }
    }

    public int DataIndex
    {
        get { return dataIndex; }
    }

    public ScrollLoopController Controller
    {
        get { return controller; }
    }

    public object callObj
    {
        // This reads through the controller, so it throws NullReferenceException until init has
        // set it.
        get { return controller.callObj; }
    }

    private ScrollLoopController controller;
    private object dataObject;
    private int dataIndex;

    public void init(ScrollLoopController controller, object data, int index)
    {
        this.controller = controller;
        this.dataObject = data;
        this.dataIndex = index;
    }

    public virtual void configureCellData()
    {

    }
}
