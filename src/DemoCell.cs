/*
 * Scroll cell that turns each child of its first child into a numbered course button, numbered
 * from 1 with 60 per cell, and attaches a ScrollButtonType that reads the name back as a number.
 */
using UnityEngine;

public class DemoCell : ScrollCell
{
    public override void configureCellData()
    {
        var selfTransform = transform.GetChild(0);
        for (var i = 0; i < selfTransform.childCount; i++)
        {
            var child = selfTransform.GetChild(i).gameObject;
            // With DataIndex 1, the children are named 61, 62 and so on.
            child.name = (i + 1 + DataIndex * 60).ToString();
            child.AddComponent<ScrollButtonType>();
        }
    }
}
