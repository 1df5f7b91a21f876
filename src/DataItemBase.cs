/*
 * Empty base for data items; subclasses inherit an isInit flag that starts true.
 */
using UnityEngine;

public class DataItemBase
{
    protected bool isInit = true;
    public DataItemBase()
    {
    }
}
